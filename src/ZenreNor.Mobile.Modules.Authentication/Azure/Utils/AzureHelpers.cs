/*
 * Extension that wraps a raw token in a one-field JSON object named after the token type, so
 * access token abc becomes {"access_token":"abc"}.
 */
using ZenreNor.Mobile.Modules.Authentication.Publics.Models;
using System;

namespace ZenreNor.Mobile.Modules.Authentication.Azure.Utils
{
    public static class AzureHelpers
    {
        public static string GetJwt(this FederatedTokenType federatedTokenType, string token)
        {
            switch (federatedTokenType)
            {
                case FederatedTokenType.AccessToken:
                    return "{\"access_token\":\"" + token + "\"}";
                case FederatedTokenType.IdToken:
                    return "{\"id_token\":\"" + token + "\"}";
                default:
                    // Any token type other than AccessToken and IdToken throws
                    // NotSupportedException.
                    throw new NotSupportedException($"token of type {nameof(federatedTokenType)} is not supported.");
            }
        }
    }
}
