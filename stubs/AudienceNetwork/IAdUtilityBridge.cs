// Stand-in for Audience Network's IAdUtilityBridge: the device-size bridge that src's
// AdUtilityBridge implements.
namespace AudienceNetwork.Utility
{
    public interface IAdUtilityBridge
    {
        double deviceWidth();
        double deviceHeight();
        double width();
        double height();
        double convert(double deviceSize);
        void prepare();
    }
}
