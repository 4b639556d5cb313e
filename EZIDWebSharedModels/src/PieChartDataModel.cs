/*
 * Parallel value and label arrays for a chart. Both default to empty, and the sized constructor
 * gives them the same length, so 4 yields four zeros and four null labels.
 */
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
    public class PieChartDataModel
    {
        [JsonPropertyName("GraphData")]
        public double[] GraphData { get; set; } = new double[0];
        [JsonPropertyName("Labels")]
        public string[] Labels { get; set; } = new string[0];
        public PieChartDataModel() { }
        public PieChartDataModel(int arrSize)
        {
            GraphData = new double[arrSize];
            Labels = new string[arrSize];
        }
    }
}
