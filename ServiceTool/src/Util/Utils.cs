/*
 * Holds a tree-node payload pairing a node id with a database show id, and a random number source.
 */
using System;

namespace ServiceTool.Util
{
    public class Utils
    {
        public struct TreeNodeData
        {
            public int NodeId;
            public int DataBaseShowId;

            public TreeNodeData(int _nodeId, int _dataBaseShowId)
            {
                NodeId = _nodeId;
                DataBaseShowId = _dataBaseShowId;
            }
        }

        private static readonly Random RndObj = new Random();

        /// <summary>
        /// Returns 0 to 2999, because the upper bound of Next is exclusive.
        /// </summary>
        public static int GenerateRandomNumber()
        {
            //use the shared Random object
            return RndObj.Next(0, 3000);                     
        }

     }
}
