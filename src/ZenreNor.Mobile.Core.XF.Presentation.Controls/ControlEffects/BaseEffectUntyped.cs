using System;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.ControlEffects
{
    /// <summary>
    ///     An effect that is resolved to the platform effect exported under the name of the given
    ///     effect type in the "ZenreNorEffects" resolution group.
    /// </summary>
    public abstract class BaseEffect : RoutingEffect
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="BaseEffect"/> class.
        /// </summary>
        /// <param name="effectType">The type whose name the platform effect is exported under.</param>
        protected BaseEffect(Type effectType) : base("ZenreNorEffects." + effectType.Name)
        {
        }
    }
}
