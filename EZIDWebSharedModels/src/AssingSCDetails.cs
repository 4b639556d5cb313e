/*
 * Builds the smart card assignment details that are sent as JSON. The three-argument constructor
 * either records an error and stops, or copies the domain list, the PIN and touch settings from
 * the DBSubModel record, and the card's management key. Any field that is not copied keeps its
 * default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
    public class AssingSCDetails
    {

        public AssingSCDetails()
        {
            
        }

        /// <summary>
        /// The checks run in order, so a card with no alias reports that error even when no domains
        /// exist. After either early return, AvailableDomains stays null, PinRetries stays 4 and
        /// both policies stay EZIDConstants.ALWAYS. A null argument throws an exception instead of
        /// setting ErrorMessage.
        /// </summary>
        public AssingSCDetails(DBSmartCardModel smartCard, DBSubModel dbSub, List<DomainInfo> availableDomains)
        {
            if (string.IsNullOrWhiteSpace(smartCard.AssignedAlias))
            {
                this.ErrorMessage = "Error: This Smart Card has not been assigned";
                return;            
            }
            if(!availableDomains.Any())
            {
                this.ErrorMessage = "Error there are no domains available for this user";
                return;
            }
            this.AvailableDomains = availableDomains;
            this.PinRetries = dbSub.PinRetries;
            this.TouchPolicy = dbSub.TouchPolicy;
            this.PinPolicy = dbSub.PinPolicy;
            this.ManagementKey = smartCard.ManagementKey;

        }

        [JsonPropertyName("ErrorMessage")]
        public string? ErrorMessage { get; set; }

        [JsonPropertyName("AvailableDomains")]
        public List<DomainInfo> AvailableDomains { get; set; }

        /// <summary>
        /// Neither constructor sets ExistingIdentity or ExistingExipry, so they keep their defaults
        /// unless a caller assigns them.
        /// </summary>
        [JsonPropertyName("ExistingIdentity")]
        public string ExistingIdentity { get; set; } = String.Empty;

        [JsonPropertyName("ExistingExipry")]
        public DateTime? ExistingExipry { get; set; } 

        [JsonPropertyName("PinRetries")]
        public int PinRetries { get; set; } = 4;

        [JsonPropertyName("TouchPolicy")]
        public string TouchPolicy { get; set; } = EZIDConstants.ALWAYS;

        [JsonPropertyName("PinPolicy")]
        public string PinPolicy { get; set; } = EZIDConstants.ALWAYS;   

        [JsonPropertyName("ManagementKey")]
        public string ManagementKey { get; set; } = String.Empty;

    }
}
