/*
 * Parses an otpauth TOTP URL and checks that it belongs to this application and to the expected
 * user. Input without the otpauth prefix is kept whole as a bare secret. Otherwise the part before
 * '?' gives the label, which is optionally issuer:username. Each key=value pair after the '?' is
 * copied by reflection into the property of the same name, matched without regard to case.
 */
using System;
using System.Linq;
using System.Reflection;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Modules.Authentication.Publics.Models;

namespace ZenreNor.Mobile.Modules.Authentication.Models
{
    public class OTPAuthURL : IOTPAuthURL
    {
        #region Fields

        private const string OtpAuthUrlStart = "otpauth://totp/";

        #endregion

        public string Username { get; private set; }
        public string Secret { get; private set; }
        public string Issuer { get; private set; }
        public string Algorithm { get; private set; }
        public string Digits { get; private set; }
        public string Counter { get; private set; }
        public string Period { get; private set; }

        public static IOTPAuthURL DecodeSecret(string url, string username)
        {
            var oTPAuthURL = new OTPAuthURL();
            // The prefix check is case-sensitive, so a prefix in upper case is treated as a bare
            // secret.
            if (!url.StartsWith(OtpAuthUrlStart))
            {
                oTPAuthURL.Secret = url;
                return oTPAuthURL;
            }

            // The code reads only the text before the first '?' and the segment after it. A URL
            // with no '?' gives one element, and indexing [1] below then throws.
            var stringParts = url.Split('?');

            oTPAuthURL.ValidateUsername(stringParts, username, ref oTPAuthURL);

            // get issuer and secret
            var issuerAndSecret = stringParts[1].Split('&');
            oTPAuthURL.ValidateIssuerAndGetSecret(issuerAndSecret , ref oTPAuthURL);

            return oTPAuthURL;
        }

        /// <summary>
        /// Validates username is argument and sets issuer if username contains issuer (issuer:username) 
        /// </summary>
        /// <param name="firstPartUrl">All information before the '?'. Example: otpauth://totp/issuer:username?secret=SECRET&NumberLength=8&TimeStep=30 </param>
        /// <param name="username"></param>
        /// <param name="oTPAuthURL"></param>
        private void ValidateUsername(string[] firstPartUrl, string username, ref OTPAuthURL oTPAuthURL)
        {
            var usernameAndIssuer = firstPartUrl[0].Substring(OtpAuthUrlStart.Length);
            var actualUsername = string.Empty;

            oTPAuthURL.Username = usernameAndIssuer;

            if (usernameAndIssuer.Contains(":"))
            {
                var issuerAndUsername = usernameAndIssuer.Split(':');
                oTPAuthURL.Issuer = issuerAndUsername[0];

                // The issuer in the label must equal the application id, ignoring case, before the
                // username is compared.
                if(!oTPAuthURL.Issuer.Equals(ApplicationInfo.ApplicationId, StringComparison.OrdinalIgnoreCase))
                {
                    throw new ArgumentException("Username does not belong to this application, or the otp url is incorrect.");
                }

                // Only the text between the first and second colon is kept as the username.
                oTPAuthURL.Username = issuerAndUsername[1];
            }

            // This check runs with or without an issuer prefix. A wrong user throws
            // InvalidOperationException, while a wrong issuer throws ArgumentException.
            if (!oTPAuthURL.Username.Equals(username, StringComparison.OrdinalIgnoreCase))
                throw new InvalidOperationException("Url is not meant for the given user");
        }

        /// <summary>
        /// Validates the issuer and sets the secret.
        /// </summary>
        /// <param name="issuerAndSecret"></param>
        /// <param name="oTPAuthURL"></param>
        private void ValidateIssuerAndGetSecret(string[] issuerAndSecret, ref OTPAuthURL oTPAuthURL)
        {
            // These are the seven public properties declared on this class. Keys such as secret,
            // digits or period fill them, and so would a username key. Unknown keys such as
            // NumberLength are ignored.
            var propertyInfo = oTPAuthURL.GetType().GetTypeInfo().DeclaredProperties;
            for (var i = 0; i < issuerAndSecret.Length; i++)
            {
                var current = issuerAndSecret[i];

                if (current.Contains("="))
                {
                    // Only the first two pieces are used, so "secret=AB=CD" stores "AB".
                    var splitCurrent = current.Split('=');

                    // Issuer is only compared when already set; DecodeSecret sets it from an
                    // "issuer:name" prefix before this call, so the check only applies then.
                    if (!string.IsNullOrWhiteSpace(oTPAuthURL.Issuer) && splitCurrent[0].Equals(nameof(oTPAuthURL.Issuer), StringComparison.OrdinalIgnoreCase))
                    {
                        if (!splitCurrent[1].Equals(oTPAuthURL.Issuer, StringComparison.OrdinalIgnoreCase))
                        {
                            throw new Exception("OTP url is not correct. Either the issuer is wrong, or the username does not have the correct issuer.");                            
                        }
                    }

                    //if property exists, set its value to key (splitcurrent[1])
                    if (propertyInfo.Any(x => x.Name.Equals(splitCurrent[0], StringComparison.OrdinalIgnoreCase)))
                    {
                        // Values are stored as raw strings with no URL decoding. A key that
                        // appears again later overwrites the earlier value.
                        propertyInfo.Single(x => x.Name.Equals(splitCurrent[0], StringComparison.OrdinalIgnoreCase)).SetValue(oTPAuthURL, splitCurrent[1]);
                    }
                }
            }
        }
    }
}
