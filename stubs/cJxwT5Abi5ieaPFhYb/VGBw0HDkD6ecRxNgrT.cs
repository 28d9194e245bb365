// Stands in for the obfuscator's runtime start-up call VGBw0HDkD6ecRxNgrT.Jv0Am3IzXJ200 that
// 035's data classes make before their own set-up: it does no work for any job and does nothing here.
namespace cJxwT5Abi5ieaPFhYb
{
    public static partial class VGBw0HDkD6ecRxNgrT
    {
        public static void Jv0Am3IzXJ200()
        {
        }
    }
}
