/*
 * Dashboard figures: stock counts, a daily request average, days of stock, and three chart models.
 * The chart properties start as models built by their parameterless constructors, so they
 * serialize as objects with empty arrays instead of null. The string constructor sets only
 * ErrorMessage and leaves every number at 0.
 */
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
    public class SCDashboardModel
    {
        public SCDashboardModel() { }

        public SCDashboardModel(string errormsg)
        {
            ErrorMessage = errormsg;
        }

        [JsonPropertyName("ErrorMessage")]
        public string ErrorMessage { get; set; }
        [JsonPropertyName("AvailableSCs")]
        public int AvailableSCs { get; set; }
        [JsonPropertyName("UsedSCs")]
        public int UsedSCs { get; set; }
        [JsonPropertyName("AvgSCsReqPerDay")]
        public double AvgSCsReqPerDay { get; set; }
        [JsonPropertyName("DaysOfStock")]
        public int DaysOfStock { get; set; }
        [JsonPropertyName("OnboardingMethods")]
        public PieChartDataModel OnboardingMethods { get; set; } = new PieChartDataModel();
        [JsonPropertyName("PUKRecoveries")]
        public LineGraphDataModel PUKRecoveries { get; set; } = new LineGraphDataModel();
        [JsonPropertyName("SCsRequested")]
        public LineGraphDataModel SCsRequested { get; set; } = new LineGraphDataModel();
    }
}
