
namespace ZenreNor.Mobile.Modules.Authentication.Constants
{
    /// <summary>
    /// Contains constants for the modules authentication.
    /// </summary>
    public static class AuthenticationConstants
    {
        /// <summary>
        /// Contains all constants for the resources used in the modules authentication.
        /// </summary>
        public static class Resource
        {
            /// <summary>
            /// The name of the resource group.
            /// </summary>
            public static string Group = "Authentication";

            /// <summary>
            /// Contains all the pincode resource constants
            /// </summary>
            public static class Pincode
            {
                /// <summary>
                /// The name of the resource for the pin is too simple message.
                /// </summary>
                public static readonly string TooSimple = "PinTooSimple";

                /// <summary>
                /// The name of the resource for the pin is too simple titlen.
                /// </summary>
                public static readonly string TooSimpleTitle = "PinTooSimpleTitle";

                /// <summary>
                /// The name of the resource cotaining the "Enter your pin" text.
                /// </summary>
                public static readonly string Enter = "PinEnter";

                /// <summary>
                /// The name of the resource cotaining the "You've entered the wrong pincode too often" text.
                /// </summary>
                public static readonly string Blocked = "PinBlocked";

                /// <summary>
                /// The name of the resource cotaining the "Pincode does not match" text.
                /// </summary>
                public static readonly string NotMatchingAttempt = "PinNotMatchingAttempt";

                /// <summary>
                /// The name of the resource cotaining the "Pincode does not match" text.
                /// </summary>
                public static readonly string NotMatching = "PinNotMatching";
                /// <summary>
                /// The name of the resource cotaining the "You entered an invalid pin.." text.
                /// </summary>
                public static readonly string MessageTitle = "PinMessageTitle";
                /// <summary>
                /// The name of the resource cotaining the "Register your pincode" text.
                /// </summary>
                public static readonly string Register = "PinRegister";

                /// <summary>
                /// The name of the resource cotaining the "Confirm your pincode" text.
                /// </summary>
                public static readonly string Confirm = "PinConfirm";
            }

            /// <summary>
            /// Contains all the context filter role resource constants.
            /// </summary>
            public static class ContextFilterRoles
            {
                /// <summary>
                /// The name of the role selection title resource.
                /// </summary>
                public static readonly string ChooseContextFilterRoleTitle = "ChooseContextFilterRoleTitle";
            }

            /// <summary>
            /// Contains all the login group resource constants.
            /// </summary>
            public static class LogOnGroup
            {
                /// <summary>
                /// The name of the login group selection title resource.
                /// </summary>
                public static readonly string ChooseLogOnGroupTitle = "ChooseLogOnGroupTitle";

                /// <summary>
                /// The name of the resource for the option to choose no login group.
                /// </summary>
                public static readonly string NoneOption = "NoLogOnGroup";
            }
        }

        /// <summary>
        /// Contains the pincode settings.
        /// </summary>
        public static class Pin
        {
            /// <summary>
            /// The number of digits in a pincode.
            /// </summary>
            public const int PinLength = 5;
        }
    }
}
