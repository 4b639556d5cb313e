/*
 * An entity that holds one blocked pin string, which the Key attribute uses as its identity.
 */
using System.ComponentModel.DataAnnotations;

namespace EZIDWeb.Shared.Models
{
    public class DBBlockedPins
    {
        public DBBlockedPins()
        {
        }

        public DBBlockedPins(string pin)
        {
            Pin = pin;
        }

        [Key]
        public string Pin { get; set; }
    }
}
