/*
 * Display settings of one chart: whether it is shown, its name, label and index.
 */
namespace IxreTra
{
   public class recordChart
    {
        public bool chartVisible { get; set; }
        public string chartName { get; set; }
        public string chartLabel { get; set; }
        public int chartIndex { get; set; }
    }
}
