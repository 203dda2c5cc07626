
/*
 * Registers a new MobileMacAllanEngine with MacAllanEngine, then initializes ActionTracer once the
 * engine is in place.
 */
namespace ZenreNor.MacAllan.Bridge
{
    internal static class MacAllanMobileBridge
    {
        #region Public API

        public static void Initialize()
        {
            MacAllanEngine.Initialize(new MobileMacAllanEngine());
            ActionTracer.Initialize();
        }

        #endregion
    }
}
