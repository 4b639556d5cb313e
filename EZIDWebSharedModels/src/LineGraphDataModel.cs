/*
 * Parallel arrays for one line series, holding GraphData values and XAxis labels. Both default to
 * empty arrays. The sized constructor gives them the same length, so 7 yields seven zeros and
 * seven null labels.
 */
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
    public class LineGraphDataModel
    {
        [JsonPropertyName("GraphData")]
        public double[] GraphData { get; set; } = new double[0];
        [JsonPropertyName("XAxis")]
        public string[] XAxis { get; set; } = new string[0];
        public LineGraphDataModel() { }
        public LineGraphDataModel(int arrSize) {
            GraphData = new double[arrSize];
            XAxis = new string[arrSize];
        }
        [JsonPropertyName("SeriesName")]
        public string SeriesName { get; set; }
    }
}
