/*
 * Chooses one utility bridge when the type is first initialised. Instance holds an
 * AdUtilityBridgeAndroid on every platform except the macOS editor, which gets this class and its
 * fixed answers.
 */
using UnityEngine;

namespace AudienceNetwork.Utility
{
    class AdUtilityBridge : IAdUtilityBridge
    {

        public static readonly IAdUtilityBridge Instance = createInstance();

        internal AdUtilityBridge()
        {
        }

        private static IAdUtilityBridge createInstance()
        {
            if (Application.platform != RuntimePlatform.OSXEditor)
            {
                return new AdUtilityBridgeAndroid();
            }
            return new AdUtilityBridge();
        }

        public virtual double deviceWidth()
        {
            return 2208;
        }

        public virtual double deviceHeight()
        {
            return 1242;
        }

        public virtual double width()
        {
            return 1104;
        }

        public virtual double height()
        {
            return 621;
        }

        /// <summary>
        /// Ignores deviceSize and always returns 2, the same factor that links the fixed sizes
        /// here: 2208 / 2 = 1104 and 1242 / 2 = 621.
        /// </summary>
        public virtual double convert(double deviceSize)
        {
            return 2;
        }

        public virtual void prepare()
        {

        }
    }
}
