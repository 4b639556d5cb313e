/*
 * Groups a FIDORegistrationTokens, an MSFTQRCodeResponse and an ADAuthorizeResponse, all set by
 * the only constructor. ValidationResponse starts null until assigned, and with no JSON attributes
 * the C# property names are used.
 */
using EZIDWeb.Shared.Services;

namespace EZIDWeb.Shared.Models
{
    public class PhoneAuthNeededObjsModel
    {
        public PhoneAuthNeededObjsModel(FIDORegistrationTokens tokens, MSFTQRCodeResponse microsoftQRCode, ADAuthorizeResponse aDAuthorize)
        {
            Tokens = tokens;
            MicrosoftQRCode = microsoftQRCode;
            ADAuthorize = aDAuthorize;
        }

        public FIDORegistrationTokens Tokens { get; set; }
        public MSFTQRCodeResponse MicrosoftQRCode { get; set; }
        public ADAuthorizeResponse ADAuthorize { get; set; }
        public PhoneValidationResponse ValidationResponse { get; set; }
    }
}
