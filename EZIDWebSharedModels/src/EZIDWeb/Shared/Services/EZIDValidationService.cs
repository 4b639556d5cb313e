/*
 * Checks incoming request and settings objects field by field before they are used, returning an
 * APIResultModel with a failure message, or a bool for the HR and mapping entries. Most validators
 * stop at the first failed check; ValidateSIEMInfo and ValidateInternalSupportReq instead fill in
 * one result object. Composite checks delegate downward: subscriptions end in ValidateDBSub,
 * domain details go through ValidateDomainInfo, the bootstrap-admin check and ValidateDomainCAs,
 * and country lists go through ValidateCountry. Several validators also trim or lowercase fields
 * in place, so callers keep the normalized object. There is no shared state; isValidEmail is the
 * common email test.
 */
using EZIDWeb.Shared.Models;
using SSHManWeb.Shared.Models;
using SSHManWeb.Shared.Services;
using System.ComponentModel.DataAnnotations;
using System.Net.Mail;

namespace EZIDWeb.Shared.Services
{
    public static class EZIDValidationService
    {
        #region Helper Methods



        /// <summary>
        /// Checks run in a fixed order: owners, then smart card admins when AssignedToUser is true,
        /// then PUK admins when PUKRecovery is true, then countries, and finally the nested
        /// DBSubModel. A null or empty list counts as missing. If Subscription is null, the two
        /// flag checks are skipped through the null-conditional and ValidateDBSub reports the null.
        /// </summary>
        public static APIResultModel ValidateSubRequest(SubscriptionModel sub)
        {
            if (sub == null)
            {
                return new APIResultModel(false, "Error: Subscription cannot be null");
            }
            if (sub.Owners == null || !sub.Owners.Any())
            {
                return new APIResultModel(false, "Error: At least one valid owner is required");
            }
            // Comparing with == true treats a null Subscription and a false flag alike, so admins
            // are only demanded when the flag is really set.
            if (sub.Subscription?.AssignedToUser == true)
            {
                if (sub.SCAdmins == null || !sub.SCAdmins.Any())
                {
                    return new APIResultModel(false, "Error: At least one valid smart card administrator is required if Smart Card assignment is required");
                }
            }
            if (sub.Subscription?.PUKRecovery == true)
            {
                if (sub.PUKAdmins == null || !sub.PUKAdmins.Any())
                {
                    return new APIResultModel(false, "Error: At least one valid PUK administrator is required if Smart Card PUK recovery is enabled");
                }
            }
            if (sub.Countries == null || !sub.Countries.Any())
            {
                return new APIResultModel(false, "Error: At least one valid country is required");
            }
            return ValidateDBSub(sub.Subscription);
        }

        /// <summary>
        /// The number and the description only need to be non-blank; the version string's format is
        /// not checked.
        /// </summary>
        public static APIResultModel ValidateVersionNumber(DBClientVersionNumber version)
        {
            if (version == null)
            {
                return new APIResultModel(false, "Error: Invalid Request");
            }
            if (string.IsNullOrWhiteSpace(version.VersionNumber))
            {
                return new APIResultModel(false, "Error: Invalid version number");
            }
            if (string.IsNullOrWhiteSpace(version.VersionDescription))
            {
                return new APIResultModel(false, "Error: Invalid description");
            }
            return new APIResultModel(true);
        }

        /// <summary>
        /// The email must parse through isValidEmail before the serial number is looked at, so a
        /// request with both fields bad reports the email error.
        /// </summary>
        public static APIResultModel ValidatePUKRequest(PUKUnblockRequest req)
        {
            if (req == null)
            {
                return new APIResultModel(false, "Error: Invalid Request");
            }
            if (!isValidEmail(req.UserEmail))
            {
                return new APIResultModel(false, "Error: please enter a valid email");
            }
            if (string.IsNullOrWhiteSpace(req.SerialNumber))
            {
                return new APIResultModel(false, "Error: Invalid SerialNumber");
            }
            return new APIResultModel(true);
        }

        /// <summary>
        /// Updates the caller's result in place and returns that same instance. Nothing here sets
        /// Success back to true, so a result that already failed stays failed. When SIEMConnected
        /// is false, the result comes back untouched. Later failures overwrite Message, so the
        /// caller sees only the last failing check.
        /// </summary>
        public static APIResultModel ValidateSIEMInfo(SubscriptionModel tenantInfo, APIResultModel result, bool checkKey)
        {
            if (!tenantInfo.Subscription.SIEMConnected) { return result; }
            // An unknown type is flagged but does not return early. Neither type branch below then
            // matches, so only this message remains.
            if (!AppConstants.SIEMTYPES.Contains(tenantInfo.Subscription.SIEMType))
            {
                result.Success = false;
                result.Message = "Invalid SIEM provider";
            }
            if ("Sentinel".Equals(tenantInfo.Subscription.SIEMType))
            {
                if (!FormatCheckerService.IsGuid(tenantInfo.Subscription.SIEMID))
                {
                    result.Success = false;
                    result.Message = "Invalid SIEM Workspace ID";
                }
                // The key location is required only when checkKey is true, so callers can skip it,
                // for example when the key is not part of the current edit.
                if (checkKey && string.IsNullOrWhiteSpace(tenantInfo.Subscription.SIEMKeyLocation))
                {
                    result.Success = false;
                    result.Message = "Invalid Workspace Key";
                }
            }
            else if ("Crowd Strike LogScale".Equals(tenantInfo.Subscription.SIEMType))
            {
                // EndsWith here is case-sensitive, so a host that differs from the suffix only in
                // letter case fails. The blank check comes first because EndsWith would throw on
                // null.
                if (string.IsNullOrWhiteSpace(tenantInfo.Subscription.SIEMID) || !tenantInfo.Subscription.SIEMID.EndsWith(".crowdstrike.com"))
                {
                    result.Success = false;
                    result.Message = "Invalid Ingestion Host Name";
                }
                if (checkKey && string.IsNullOrWhiteSpace(tenantInfo.Subscription.SIEMKeyLocation))
                {
                    result.Success = false;
                    result.Message = "Invalid Ingestion Token";
                }
            }
            return result;
        }

        /// <summary>
        /// Domain settings are checked first, so a null DomainSettings fails there before any of
        /// its flags are read. Bootstrap admins are required only when ITDeskBootstrap is set. At
        /// least one of smart card, FIDO2 key or phone must be enabled. CAs are checked only for
        /// smart card domains, and their result is returned as the final answer.
        /// </summary>
        public static APIResultModel ValidateDomainDetails(DomainDetailsModel domain)
        {
            if (domain == null)
            {
                return new APIResultModel(false, "Error: Domain details cannot be null");
            }
            APIResultModel domainCheck = ValidateDomainInfo(domain.DomainSettings);
            if (!domainCheck.Success)
            {
                return domainCheck;
            }
            if (domain.DomainSettings.ITDeskBootstrap)
            {
                domainCheck = ValidateDomainBootstrapAdmins(domain.BootstrapAdmins, domain.DomainSettings.DomainID);
                if (!domainCheck.Success)
                {
                    return domainCheck;
                }
            }
            if (!domain.DomainSettings.SmartCardEnabled && !domain.DomainSettings.FIDO2KeyEnabled && !domain.DomainSettings.PhoneEnabled)
            {
                return new APIResultModel(false, "Error: Please select at least one authentication method for this domain");
            }
            if (domain.DomainSettings.SmartCardEnabled)
            {
                // The domain's DomainID is passed down, and ValidateDomainCA copies it onto each
                // CA, so every CA ends up tied to this domain.
                return ValidateDomainCAs(domain.CAs, domain.DomainSettings.DomainID);
            }
            return new APIResultModel(true);
        }

        /// <summary>
        /// GuidToken must be a GUID according to FormatCheckerService.IsGuid. A blank serial number
        /// gets the same generic message as a null request.
        /// </summary>
        public static APIResultModel ValidateSCStatusReq(SCStatusReq statusReq)
        {
            if (statusReq == null)
            {
                return new APIResultModel(false, "Error: Invalid Request");
            }
            if (!FormatCheckerService.IsGuid(statusReq.GuidToken))
            {
                return new APIResultModel(false, "Error: This authentication method is not supported for this domain.");
            }
            if (string.IsNullOrWhiteSpace(statusReq.SerialNumber))
            {
                return new APIResultModel(false, "Error: Invalid Request");
            }
            return new APIResultModel(true);
        }

        public static APIResultModel ValidateIDInfoReq(IDInfoRequestModel infoReq)
        {
            if (infoReq == null)
            {
                return new APIResultModel(false, "Error: Invalid Request");
            }
            // The Email field accepts either a parseable email address or a GUID. Only when both
            // tests fail is the request rejected.
            if (!isValidEmail(infoReq.Email) && !FormatCheckerService.IsGuid(infoReq.Email))
            {
                return new APIResultModel(false, "Error: please enter a valid email");
            }
            // Only checks that AuthCert is non-blank; the certificate content is not inspected.
            if (string.IsNullOrWhiteSpace(infoReq.AuthCert))
            {
                return new APIResultModel(false, "Error: only .cer files are supported.");
            }
            return new APIResultModel(true);
        }

        public static APIResultModel ValidateInternalSubUpgrade(SubscriptionChangeModel sub)
        {
            if (sub == null)
            {
                return new APIResultModel(false, "Error: Invalid Request");
            }
            if (string.IsNullOrWhiteSpace(sub.AuthCert))
            {
                return new APIResultModel(false, "Error: This authentication method is not supported for this domain.");
            }
            // SubscriptionType must appear in EZIDConstants.VALIDSUPTYPES; a null value is looked
            // up like any other value.
            if (!EZIDConstants.VALIDSUPTYPES.Contains(sub.SubscriptionType))
            {
                return new APIResultModel(false, "Error: Please enter a valid support type.");
            }
            return new APIResultModel(true);
        }

        public static APIResultModel ValidateInternalSubreq(InternalSubRequest subReq)
        {
            if (subReq == null)
            {
                return new APIResultModel(false, "Error: Invalid Request");
            }
            if (string.IsNullOrWhiteSpace(subReq.AuthCert))
            {
                return new APIResultModel(false, "Error: This authentication method is not supported for this domain.");
            }
            if (string.IsNullOrWhiteSpace(subReq.CSR))
            {
                return new APIResultModel(false, "Error: Invalid CSR");
            }
            return new APIResultModel(true);
        }

        /// <summary>
        /// Attestation certificate, CSR and serial number must all be non-blank, and they are
        /// checked in that order. The AdminSCCertRequest overload below adds NewPUK as a fourth
        /// requirement.
        /// </summary>
        public static APIResultModel ValidateSCCertRequest(SCCertRequest serverReq)
        {
            if (serverReq == null)
            {
                return new APIResultModel(false, "Error: Invalid Request");
            }
            if (string.IsNullOrWhiteSpace(serverReq.AttestationCertificate))
            {
                return new APIResultModel(false, "Error: Invalid attestation certificate");
            }
            if (string.IsNullOrWhiteSpace(serverReq.CSR))
            {
                return new APIResultModel(false, "Error: Invalid CSR");
            }
            if (string.IsNullOrWhiteSpace(serverReq.SerialNumber))
            {
                return new APIResultModel(false, "Error: Invalid SerialNumber");
            }
            return new APIResultModel(true);
        }

        /// <summary>
        /// Identity and SerialNumber only need to be non-blank; Identity is not checked as an
        /// email.
        /// </summary>
        public static APIResultModel ValidateFIDOKeyRequest(FIDOKeyReq serverReq)
        {
            if (serverReq == null)
            {
                return new APIResultModel(false, "Error: Invalid Request");
            }
            if (string.IsNullOrWhiteSpace(serverReq.Identity))
            {
                return new APIResultModel(false, "Error: please enter a valid user name");
            }
            if (string.IsNullOrWhiteSpace(serverReq.SerialNumber))
            {
                return new APIResultModel(false, "Error: Invalid SerialNumber");
            }
            return new APIResultModel(true);
        }

        public static APIResultModel ValidateSCCertRequest(AdminSCCertRequest serverReq)
        {
            if (serverReq == null)
            {
                return new APIResultModel(false, "Error: Invalid Request");
            }
            if (string.IsNullOrWhiteSpace(serverReq.AttestationCertificate))
            {
                return new APIResultModel(false, "Error: Invalid attestation certificate");
            }
            if (string.IsNullOrWhiteSpace(serverReq.CSR))
            {
                return new APIResultModel(false, "Error: Invalid CSR");
            }
            if (string.IsNullOrWhiteSpace(serverReq.SerialNumber))
            {
                return new APIResultModel(false, "Error: Invalid SerialNumber");
            }
            if (string.IsNullOrWhiteSpace(serverReq.NewPUK))
            {
                return new APIResultModel(false, "Error: Invalid PUK");
            }
            return new APIResultModel(true);
        }

        /// <summary>
        /// validateCertificate decides whether SmartCardCertificate is required, so the same
        /// request type can be checked with or without a certificate. SerialNumber is always
        /// required.
        /// </summary>
        public static APIResultModel ValidateSCAssignRequest(SCAssignModel serverReq, bool validateCertificate)
        {
            if (serverReq == null)
            {
                return new APIResultModel(false, "Error: Invalid Request");
            }
            if (validateCertificate && string.IsNullOrWhiteSpace(serverReq.SmartCardCertificate))
            {
                return new APIResultModel(false, "Error: Invalid SmartCard certificate");
            }
            if (string.IsNullOrWhiteSpace(serverReq.SerialNumber))
            {
                return new APIResultModel(false, "Error: Invalid SerialNumber");
            }
            return new APIResultModel(true);
        }

        public static APIResultModel ValidateSCInventoryRequest(SCInventoryReqModel serverReq)
        {
            if (serverReq == null)
            {
                return new APIResultModel(false, "Error: Invalid Request");
            }
            // The attestation certificate is required only when SmartCardEnabled is true. Serial
            // number and SCType are required either way.
            if (serverReq.SmartCardEnabled && string.IsNullOrWhiteSpace(serverReq.AttestationCert))
            {
                return new APIResultModel(false, "Error: Invalid SmartCard certificate");
            }
            if (string.IsNullOrWhiteSpace(serverReq.SerialNumber))
            {
                return new APIResultModel(false, "Error: Invalid SerialNumber");
            }
            if (string.IsNullOrWhiteSpace(serverReq.SCType))
            {
                return new APIResultModel(false, "Error: please select a valid Smart Card Type");
            }
            return new APIResultModel(true);
        }

        /// <summary>
        /// Both PUKs must be exactly 8 characters. For example, a 7-character "1234567" or a
        /// 9-character value fails. Both failures share one message, so the caller cannot tell
        /// which PUK was wrong. The content is not checked to be digits.
        /// </summary>
        public static APIResultModel ValidateNewPUKReq(NewPUKModel serverReq)
        {
            if (serverReq == null)
            {
                return new APIResultModel(false, "Error: Invalid Request");
            }
            if (string.IsNullOrWhiteSpace(serverReq.NewPUK) || serverReq.NewPUK.Length != 8)
            {
                return new APIResultModel(false, "Error: Invalid PUK");
            }
            if (string.IsNullOrWhiteSpace(serverReq.OldPUK) || serverReq.OldPUK.Length != 8)
            {
                return new APIResultModel(false, "Error: Invalid PUK");
            }
            if (string.IsNullOrWhiteSpace(serverReq.SerialNumber))
            {
                return new APIResultModel(false, "Error: Invalid SerialNumber");
            }
            return new APIResultModel(true);
        }

        /// <summary>
        /// A missing serial number reports the generic "Invalid Request" text rather than a
        /// field-specific one. Attestation certificate and management key are then required in that
        /// order.
        /// </summary>
        public static APIResultModel ValidateMgmtKeyReq(ChangeManagementKeyReq req)
        {
            if (req == null)
            {
                return new APIResultModel(false, "Error: Invalid Request");
            }
            if (string.IsNullOrWhiteSpace(req.SerialNumber))
            {
                return new APIResultModel(false, "Error: Invalid Request");
            }
            if (string.IsNullOrWhiteSpace(req.AttestationCertificate))
            {
                return new APIResultModel(false, "Error: Invalid attestation certificate");
            }
            if (string.IsNullOrWhiteSpace(req.ManagementKey))
            {
                return new APIResultModel(false, "Error: Invalid management key");
            }
            return new APIResultModel(true);
        }

        /// <summary>
        /// Both the old and the new management key must be non-blank, and they share one message.
        /// The two keys are not compared with each other.
        /// </summary>
        public static APIResultModel ValidateMgmtKeyReq(LegacyAdminKeyChangeReq req)
        {
            if (req == null)
            {
                return new APIResultModel(false, "Error: Invalid Request");
            }
            if (string.IsNullOrWhiteSpace(req.SerialNumber))
            {
                return new APIResultModel(false, "Error: Invalid Request");
            }
            if (string.IsNullOrWhiteSpace(req.OldManagementKey))
            {
                return new APIResultModel(false, "Error: Invalid management key");
            }
            if (string.IsNullOrWhiteSpace(req.NewManagementKey))
            {
                return new APIResultModel(false, "Error: Invalid management key");
            }
            return new APIResultModel(true);
        }

        /// <summary>
        /// This public overload checks only the ID, the name and UserName, and it changes nothing
        /// on the object. The private DBDomainInfo overload below is stricter.
        /// </summary>
        public static APIResultModel ValidateDomainInfo(DomainInfo domain)
        {
            if (domain == null)
            {
                return new APIResultModel(false, "Error: Domain details cannot be null");
            }
            if (string.IsNullOrWhiteSpace(domain.DomainID))
            {
                return new APIResultModel(false, "Error: Domain ID cannot be null");
            }
            if (string.IsNullOrWhiteSpace(domain.DomainName))
            {
                return new APIResultModel(false, "Error: Domain name cannot be null");
            }
            if (string.IsNullOrWhiteSpace(domain.UserName))
            {
                return new APIResultModel(false, "Error: please enter a valid user name");
            }
            return new APIResultModel(true);
        }

        /// <summary>
        /// After the checks pass, it normalizes the object in place: IDs, names and key type are
        /// trimmed, and AgentURL is lowercased as a whole, path included. Nothing is modified when
        /// a check fails.
        /// </summary>
        private static APIResultModel ValidateDomainInfo(DBDomainInfo domain)
        {
            if (domain == null)
            {
                return new APIResultModel(false, "Error: Domain details cannot be null");
            }
            if (string.IsNullOrWhiteSpace(domain.DomainID))
            {
                return new APIResultModel(false, "Error: Domain ID cannot be null");
            }
            if (string.IsNullOrWhiteSpace(domain.DomainName))
            {
                return new APIResultModel(false, "Error: Domain name cannot be null");
            }
            Uri? agentUri;
            // The agent URL must parse as an absolute URI with the https scheme. A relative path,
            // or one using http, fails here.
            if (string.IsNullOrWhiteSpace(domain.AgentURL) || !Uri.TryCreate(domain.AgentURL, UriKind.Absolute, out agentUri) || agentUri.Scheme != Uri.UriSchemeHttps)
            {
                return new APIResultModel(false, "Error: Please enter a valid agent URL.");
            }
            // Allowed other domains are required only when MFAOtherDomains is set; the list is not
            // parsed.
            if (domain.MFAOtherDomains && string.IsNullOrWhiteSpace(domain.AllowedOtherDomains))
            {
                return new APIResultModel(false, "Error: Please enter at least one authorized domain ID");
            }
            // KeyType must match an entry in EZIDConstants.AvailableCryptoKeys before it is
            // trimmed, so a value with surrounding spaces does not match and fails.
            if (string.IsNullOrWhiteSpace(domain.KeyType) || !EZIDConstants.AvailableCryptoKeys.Contains(domain.KeyType))
            {
                return new APIResultModel(false, "Error: The cryptographic key type selected is not supported");
            }
            domain.SubscriptionID = domain.SubscriptionID.Trim();
            domain.DomainID = domain.DomainID.Trim();
            domain.DomainName = domain.DomainName.Trim();
            domain.AgentURL = domain.AgentURL.ToLower().Trim();
            // ClearanceRequirenments and AllowedOtherDomains may be null or blank, so they are
            // trimmed only when present. The other fields were shown above to be non-blank or are
            // trimmed unconditionally.
            if (!string.IsNullOrWhiteSpace(domain.ClearanceRequirenments))
            {
                domain.ClearanceRequirenments = domain.ClearanceRequirenments.Trim();
            }
            domain.AllowedOtherDomains = domain.AllowedOtherDomains?.Trim();
            domain.KeyType = domain.KeyType.Trim();
            return new APIResultModel(true);
        }

        /// <summary>
        /// Someone else's email is required and validated only when BehalfSomeone is set. It is
        /// then trimmed and lowercased in place before the address fields are checked. If a later
        /// check fails, that normalization has already been applied.
        /// </summary>
        public static APIResultModel ValidateSCReq(SCRequestModel scRequest)
        {
            if (scRequest == null)
            {
                return new APIResultModel(false, "Error: Invalid Request");
            }
            if (scRequest.BehalfSomeone)
            {
                if (!isValidEmail(scRequest.SomeOnesEmail))
                {
                    return new APIResultModel(false, "Error: please enter a valid email");
                }
                scRequest.SomeOnesEmail = scRequest.SomeOnesEmail.Trim().ToLower();
            }
            if (string.IsNullOrWhiteSpace(scRequest.Address))
            {
                return new APIResultModel(false, "Error: please enter a valid Address");
            }
            if (string.IsNullOrWhiteSpace(scRequest.City))
            {
                return new APIResultModel(false, "Error: please enter a valid City");
            }
            if (string.IsNullOrWhiteSpace(scRequest.State))
            {
                return new APIResultModel(false, "Error: please enter a valid State");
            }
            if (string.IsNullOrWhiteSpace(scRequest.Country))
            {
                return new APIResultModel(false, "Error: please enter a valid Country");
            }
            if (string.IsNullOrWhiteSpace(scRequest.ZipCode))
            {
                return new APIResultModel(false, "Error: please enter a valid zip code");
            }
            if (string.IsNullOrWhiteSpace(scRequest.ReasonForRequest))
            {
                return new APIResultModel(false, "Error: please enter a reason for requesting the smart card");
            }
            if (string.IsNullOrWhiteSpace(scRequest.SCType))
            {
                return new APIResultModel(false, "Error: please select a valid Smart Card Type");
            }
            // Runs only after every check passes and removes each '<' character; for example
            // "<b>urgent" becomes "b>urgent". Other characters are left as they are.
            scRequest.ReasonForRequest = scRequest.ReasonForRequest.Replace("<", "");
            return new APIResultModel(true);
        }

        /// <summary>
        /// Unlike the SCRequestModel overload, the user email is always required and always
        /// normalized. FullName and AuthCert are also required, and Country must name an entry in
        /// EZIDConstants.Countries.
        /// </summary>
        public static APIResultModel ValidateSCReq(InternalSCRequestModel scRequest)
        {
            if (scRequest == null)
            {
                return new APIResultModel(false, "Error: Invalid Request");
            }
            if (!isValidEmail(scRequest.UserEmail))
            {
                return new APIResultModel(false, "Error: please enter a valid email");
            }
            scRequest.UserEmail = scRequest.UserEmail.Trim().ToLower();
            if (string.IsNullOrWhiteSpace(scRequest.FullName))
            {
                return new APIResultModel(false, "Error: please enter a Name");
            }
            if (string.IsNullOrWhiteSpace(scRequest.Address))
            {
                return new APIResultModel(false, "Error: please enter a valid Address");
            }
            if (string.IsNullOrWhiteSpace(scRequest.City))
            {
                return new APIResultModel(false, "Error: please enter a valid City");
            }
            if (string.IsNullOrWhiteSpace(scRequest.State))
            {
                return new APIResultModel(false, "Error: please enter a valid State");
            }
            // The country match is case-insensitive under the current culture, so "france" would
            // match "France". ValidateCountry further down compares exactly.
            if (string.IsNullOrWhiteSpace(scRequest.Country) || !EZIDConstants.Countries.Any(i => i.CountryName.Equals(scRequest.Country, StringComparison.CurrentCultureIgnoreCase)))
            {
                return new APIResultModel(false, "Error: please enter a valid Country");
            }
            if (string.IsNullOrWhiteSpace(scRequest.ZipCode))
            {
                return new APIResultModel(false, "Error: please enter a valid zip code");
            }
            if (string.IsNullOrWhiteSpace(scRequest.ReasonForRequest))
            {
                return new APIResultModel(false, "Error: please enter a reason for requesting the smart card");
            }
            if (string.IsNullOrWhiteSpace(scRequest.SCType))
            {
                return new APIResultModel(false, "Error: please select a valid Smart Card Type");
            }
            if (string.IsNullOrWhiteSpace(scRequest.AuthCert))
            {
                return new APIResultModel(false, "Error: Invalid Certificate");
            }
            scRequest.ReasonForRequest = scRequest.ReasonForRequest.Replace("<", "");
            return new APIResultModel(true);
        }

        /// <summary>
        /// A null or empty list fails. Otherwise each CA is checked in list order and the first
        /// failing result is returned, so CAs before the failing one have already been modified by
        /// ValidateDomainCA.
        /// </summary>
        public static APIResultModel ValidateDomainCAs(List<DBDomainCAsModel> cas, string domainID)
        {
            if (cas == null || !cas.Any())
            {
                return new APIResultModel(false, "Error: At least one CA is required to create a domain");
            }
            foreach (DBDomainCAsModel ca in cas)
            {
                APIResultModel caCheck = ValidateDomainCA(ca, domainID);
                if (!caCheck.Success)
                {
                    return caCheck;
                }
            }
            return new APIResultModel(true);
        }

        /// <summary>
        /// Mutates the CA: a non-blank domainID that differs from ca.DomainID overwrites it before
        /// any check runs, so even a CA that then fails has its DomainID changed. With the default
        /// empty domainID, the CA keeps its own value.
        /// </summary>
        public static APIResultModel ValidateDomainCA(DBDomainCAsModel ca, string domainID = "")
        {
            if (ca == null)
            {
                return new APIResultModel(false, "Error: Domain CA cannot be null");
            }
            if (!string.IsNullOrWhiteSpace(domainID) && !domainID.Equals(ca.DomainID))
            {
                ca.DomainID = domainID;
            }
            if (string.IsNullOrWhiteSpace(ca.CAName))
            {
                return new APIResultModel(false, "Error: Invalid CA name");
            }
            // A template name is needed only when CAName is not a GUID. A GUID-shaped CA name
            // passes with no template.
            if (!FormatCheckerService.IsGuid(ca.CAName) && string.IsNullOrWhiteSpace(ca.TemplateName))
            {
                return new APIResultModel(false, "Error: Invalid CA template name");
            }
            Uri? agentUri;
            if (string.IsNullOrWhiteSpace(ca.AgentURL) || !Uri.TryCreate(ca.AgentURL, UriKind.Absolute, out agentUri) || agentUri.Scheme != Uri.UriSchemeHttps)
            {
                return new APIResultModel(false, "Error: Please enter a valid agent URL.");
            }
            // DomainID may still be blank when no domainID was passed, so it is trimmed only if
            // present. TemplateName may be null when CAName is a GUID, so it uses the
            // null-conditional.
            if (!string.IsNullOrWhiteSpace(ca.DomainID))
            {
                ca.DomainID = ca.DomainID.Trim();
            }
            ca.CAName = ca.CAName.Trim();
            ca.AgentURL = ca.AgentURL.Trim();
            ca.TemplateName = ca.TemplateName?.Trim();
            return new APIResultModel(true);
        }

        public static APIResultModel ValidateAuditRequest(EzidAuditReq auditReq)
        {
            if (auditReq == null)
            {
                return new APIResultModel(false, "Error: Invalid Request");
            }
            // AuditType must equal one of EZIDConstants.AuditTypes exactly, case-sensitively.
            if (string.IsNullOrWhiteSpace(auditReq.AuditType) || !EZIDConstants.AuditTypes.Any(i => i.Equals(auditReq.AuditType)))
            {
                return new APIResultModel(false, "Error: Invalid audit type");
            }
            // The start must be strictly before the end, so equal timestamps fail as a zero-length
            // period.
            if (auditReq.DateFrom >= auditReq.DateTo)
            {
                return new APIResultModel(false, "Error time period not supported");
            }
            return new APIResultModel(true);
        }

        /// <summary>
        /// Passes when the list holds at least one non-null entry. For example, [null, admin]
        /// passes, while [null] or an empty list fails. The entries themselves are not inspected.
        /// </summary>
        private static APIResultModel ValidateDomainBootstrapAdmins(List<AADObjectModel> admins, string domainID)
        {
            if (admins == null || !admins.Any(i => i != null))
            {
                return new APIResultModel(false, "Error: At least one Bootstrap admin is required to enable IT Desk Smart Card Creation");
            }
            return new APIResultModel(true);
        }

        /// <summary>
        /// Returns only true or false, with no message. Email is required, while ManagerEmail is
        /// optional but must parse when present. First name, last name and alias must be non-blank.
        /// Only after every check passes are alias, emails and clearances lowercased and trimmed in
        /// place.
        /// </summary>
        public static bool ValidateHREntry(DBHRInfoModel hrInfo)
        {
            if (hrInfo == null)
            {
                return false;
            }
            if (!isValidEmail(hrInfo.Email))
            {
                return false;
            }
            if (!string.IsNullOrWhiteSpace(hrInfo.ManagerEmail) && !isValidEmail(hrInfo.ManagerEmail))
            {
                return false;
            }
            if (string.IsNullOrWhiteSpace(hrInfo.FirstName))
            {
                return false;
            }
            if (string.IsNullOrWhiteSpace(hrInfo.LastName))
            {
                return false;
            }
            if (string.IsNullOrWhiteSpace(hrInfo.Alias))
            {
                return false;
            }
            hrInfo.Alias = hrInfo.Alias.ToLower().Trim();
            hrInfo.Email = hrInfo.Email.ToLower().Trim();
            if (!string.IsNullOrWhiteSpace(hrInfo.ManagerEmail))
            {
                hrInfo.ManagerEmail = hrInfo.ManagerEmail.ToLower().Trim();
            }
            if (!string.IsNullOrWhiteSpace(hrInfo.Clearances))
            {
                hrInfo.Clearances = hrInfo.Clearances.ToLower().Trim();
            }
            return true;
        }

        /// <summary>
        /// Requires DomainID, Alias and NewAlias to be non-blank. Unlike ValidateHREntry, it
        /// normalizes nothing.
        /// </summary>
        public static bool ValidateMappingEntry(DBUserMapingModel mapping)
        {
            if (mapping == null)
            {
                return false;
            }
            if (string.IsNullOrWhiteSpace(mapping.DomainID))
            {
                return false;
            }
            if (string.IsNullOrWhiteSpace(mapping.Alias))
            {
                return false;
            }
            if (string.IsNullOrWhiteSpace(mapping.NewAlias))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reached as the last step of ValidateSubRequest, so a SubscriptionModel with a null
        /// Subscription fails here. A certificate is always required, whatever the import settings.
        /// </summary>
        private static APIResultModel ValidateDBSub(DBSubModel sub)
        {
            if (sub == null)
            {
                return new APIResultModel(false, "Error: Subscription cannot be null");
            }
            if (string.IsNullOrWhiteSpace(sub.Certificate))
            {
                return new APIResultModel(false, "Error: Please enter the certificate for this subscription");
            }
            // The source tenant ID is required only for automatic import from AAD. The source group must
            // also be a GUID unless all AAD users are imported.
            if (sub.AutomaticallyFromAAD)
            {
                if (!FormatCheckerService.IsGuid(sub.HRSourceTenantID))
                {
                    return new APIResultModel(false, "Error: Please enter a valid source tenant ID for user import");
                }
                if (!sub.AllAADUsers && !FormatCheckerService.IsGuid(sub.HRSourceGroupID))
                {
                    return new APIResultModel(false, EZIDConstants.InvalidHRGroup);
                }
            }
            return new APIResultModel(true);
        }

        /// <summary>
        /// A null or empty list fails with the generic message. Otherwise countries are checked in
        /// order and the first invalid one's result is returned.
        /// </summary>
        public static APIResultModel ValidateCountries(List<DBSupportedCountries> countries)
        {
            if (countries == null || countries.Count == 0)
            {
                return new APIResultModel(false, "Error: Invalid Request");
            }
            foreach (DBSupportedCountries country in countries)
            {
                APIResultModel countryCheck = ValidateCountry(country);
                if (!countryCheck.Success)
                {
                    return countryCheck;
                }
            }
            return new APIResultModel(true);
        }

        public static APIResultModel ValidateCountry(DBSupportedCountries country)
        {
            if (country == null)
            {
                return new APIResultModel(false, "Error: Invalid Request");
            }
            // Names must match an EZIDConstants.Countries entry exactly with case-sensitive
            // ordinal comparison, so "france" does not match "France". A null CountryName simply
            // fails to match any entry.
            if (!EZIDConstants.Countries.Any(i => i.CountryName.Equals(country.CountryName)))
            {
                return new APIResultModel(false, "Error: please enter a valid Country");
            }
            return new APIResultModel(true);
        }

        /// <summary>
        /// Starts from a success result and runs an else-if chain, so only the first failing
        /// condition sets the message. These messages carry no "Error:" prefix.
        /// </summary>
        public static APIResultModel ValidateInternalSupportReq(InternalSupportRequest supportReq)
        {
            APIResultModel result = new APIResultModel(true);
            if (supportReq == null)
            {
                result.Success = false;
                result.Message = "Support request cannot be empty or null";
            }
            else if (!supportReq.CallPrefered && (string.IsNullOrWhiteSpace(supportReq.ContactEmail) || !new EmailAddressAttribute().IsValid(supportReq.ContactEmail)))
            {
                result.Success = false;
                result.Message = "A valid email address is required.";
            }
            else if (supportReq.CallPrefered && string.IsNullOrWhiteSpace(supportReq.ContactPhone))
            {
                result.Success = false;
                result.Message = "A valid phone number is required.";
            }
            else if (string.IsNullOrWhiteSpace(supportReq.SupportQuery))
            {
                result.Success = false;
                result.Message = "Please enter a description of the problem you are facing.";
            }
            else if (supportReq.SupportQuery.Length < 20 || supportReq.SupportQuery.Length > 3000)
            {
                result.Success = false;
                result.Message = "Please enter a description between 20 and 3000 characters";
            }
            else if (string.IsNullOrWhiteSpace(supportReq.Certificate))
            {
                result.Success = false;
                result.Message = "Error Please provide your authentication certificate.";
            }
            return result;
        }

        /// <summary>
        /// TenantId and UserGuid must be non-blank; neither is checked to be a GUID.
        /// </summary>
        public static APIResultModel ValidateUserClaims(UserInfoFromClaimsModel userInfo)
        {
            if (userInfo is null || string.IsNullOrWhiteSpace(userInfo.TenantId) || string.IsNullOrWhiteSpace(userInfo.UserGuid))
            {
                return new APIResultModel(false, "Error: Getting user information, please try again");
            }
            return new APIResultModel(true);
        }


        public static APIResultModel ValidateRemoteProvisioningResourceEdit(DBStoreLocationsEZSCResource resource)
        {
            if (resource == null)
            {
                return new APIResultModel(false, "Error: Invalid Request");
            }
            if (string.IsNullOrWhiteSpace(resource.ID) || string.IsNullOrWhiteSpace(resource.Type))
            {
                return new APIResultModel(false, "Error: Invalid resource");
            }
            // A null user list fails, but an empty list passes because Any finds nothing. Every
            // listed user needs a non-blank Username.
            if (resource.ProvisioningUsers == null || resource.ProvisioningUsers.Any(u => string.IsNullOrWhiteSpace(u.Username)))
            {
                return new APIResultModel(false, "Error: Invalid provisioning user");
            }
            return new APIResultModel(true);
        }

        /// <summary>
        /// The provisioning username is trimmed in place once both fields pass. SubscriptionID is
        /// checked but not trimmed.
        /// </summary>
        public static APIResultModel ValidateMFASettingRequest(MFASettingRequest setting)
        {
            if (setting == null)
            {
                return new APIResultModel(false, "Error: Invalid Request");
            }
            if (string.IsNullOrWhiteSpace(setting.SubscriptionID))
            {
                return new APIResultModel(false, "Error: Invalid subscription");
            }
            if (string.IsNullOrWhiteSpace(setting.ProvisioningUsername))
            {
                return new APIResultModel(false, "Error: Invalid provisioning user");
            }
            setting.ProvisioningUsername = setting.ProvisioningUsername.Trim();
            return new APIResultModel(true);
        }


        /// <summary>
        /// An address counts as valid when the MailAddress constructor accepts it. The
        /// FormatException it throws for unparseable text is turned into false. Blank input is
        /// rejected first, so the constructor never sees null or an empty string. The caller's
        /// string is not rewritten here.
        /// </summary>
        public static bool isValidEmail(string emailAddress)
        {
            if (string.IsNullOrWhiteSpace(emailAddress))
            {
                return false;
            }
            try
            {
                new MailAddress(emailAddress);
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        #endregion
    }
}
