namespace Patient.Droid
{
    // A device build makes it from Resources.
    public partial class Resource
    {
        public partial class Layout { public const int toolbar = 0x7f0b0001; }
    }
}
