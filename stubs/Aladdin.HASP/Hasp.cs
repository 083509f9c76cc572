// Stand-in for the licence key library (Aladdin.HASP). There is no key on these machines, so
// this stand-in always refuses: no login succeeds and no feature information is given.
namespace Aladdin.HASP
{
    public enum HaspStatus
    {
        StatusOk = 0,
        HaspNotFound = 7
    }

    public struct HaspFeature
    {
        public int FeatureId { get; private set; }

        public static HaspFeature FromFeature(int feature)
        {
            return new HaspFeature { FeatureId = feature };
        }
    }

    public class Hasp
    {
        private readonly HaspFeature feature;

        public Hasp(HaspFeature feature)
        {
            this.feature = feature;
        }

        public HaspStatus Login(string vendorCode)
        {
            return HaspStatus.HaspNotFound;
        }

        public HaspStatus Logout()
        {
            return HaspStatus.HaspNotFound;
        }

        public static HaspStatus GetInfo(string scope, string format, string vendorCode, ref string info)
        {
            info = null;
            return HaspStatus.HaspNotFound;
        }
    }
}
