using System.Collections.Generic;

namespace GalbeTo
{
    public class TreeInfoCollector 
    {
        Dictionary<int, Dictionary<int, int>> mainCollector;

        public TreeInfoCollector()
        { 
            mainCollector = new Dictionary<int,Dictionary <int,int>>();
        }

        /// <summary>
        /// Only the first line count recorded for a tag and unit is kept; a later entry for the
        /// same pair is ignored.
        /// </summary>
        public void AddEntry(int tag, int unit, int lines)
        {
            if (!mainCollector.ContainsKey(tag))
            {
                mainCollector.Add(tag, new Dictionary<int,int>());
            }

            if (!mainCollector[tag].ContainsKey(unit))
            {
                mainCollector[tag].Add(unit, lines);
            }
        }

        // each set of tiers (unit of sorting) having different number of items in lines need to be adjusted for each column lines to match highest count unit
        public void Adjust()
        {
            // Each tag's units become 0 to its highest unit number, all holding the line count of
            // the last unit enumerated. For example, units {2:3, 5:1} become units 0 to 5, each
            // holding 1.
            int highestUnitCnt;
            int lineValue;
            
            foreach (KeyValuePair <int, Dictionary <int, int>> entry in mainCollector)
            {
                // Starting at 0 means negative unit numbers are dropped and unit 0 always exists
                // after adjusting.
                highestUnitCnt = 0;
                lineValue = 0;
                // units cycle
                foreach (KeyValuePair<int, int> units in entry.Value)
                {
                    highestUnitCnt = (units.Key > highestUnitCnt) ? units.Key : highestUnitCnt;
                    lineValue = units.Value;
                }
                // clear current dictionary entry setting
                mainCollector[entry.Key].Clear();

                // cycle over highest unit found to fill tag unit collection
                for (int indx = 0; indx < (highestUnitCnt + 1); indx++)
                {
                    mainCollector[entry.Key].Add(indx, lineValue);
                }
            }
            
        }

        public void Clear()
        {
            mainCollector.Clear();
        }

        public Dictionary<int, Dictionary<int, int>> MainTable
        {
            get { return mainCollector; }
        }
    }
}
