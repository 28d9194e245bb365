// Stands in for the obfuscator's runtime start-up call (cJxwT5Abi5ieaPFhYb.VGBw0HDkD6ecRxNgrT.x2xlDe8zBNpyS)
// that generated Settings classes make; it does no work for any job, so here it does nothing.
namespace cJxwT5Abi5ieaPFhYb
{
    public static partial class VGBw0HDkD6ecRxNgrT
    {
        public static void x2xlDe8zBNpyS()
        {
        }
    }
}
