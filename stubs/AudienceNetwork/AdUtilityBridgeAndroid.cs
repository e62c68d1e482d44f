// Stand-in for Audience Network's AdUtilityBridgeAndroid: the device-size bridge used off the macOS
// editor. No Android device here, so it reports a fixed 1080 x 1920 pixel screen at density 3
// (360 x 640 density-independent pixels).
namespace AudienceNetwork.Utility
{
    internal class AdUtilityBridgeAndroid : AdUtilityBridge
    {
        const double Density = 3;

        public override double deviceWidth()
        {
            return 1080;
        }

        public override double deviceHeight()
        {
            return 1920;
        }

        public override double width()
        {
            return convert(deviceWidth());
        }

        public override double height()
        {
            return convert(deviceHeight());
        }

        public override double convert(double deviceSize)
        {
            return deviceSize / Density;
        }
    }
}
