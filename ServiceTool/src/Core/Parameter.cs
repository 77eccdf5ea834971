/*
 * A plain holder for one parameter's data in public fields, covering value limits and a default, a
 * resolution, three access-right levels, text fields, display and image indexes and context-menu
 * values. No field is checked or derived from another. Reset and Dispose apply the same clearing:
 * numbers go to zero and the three strings to empty. A disposed instance is therefore in the same
 * state as a reset one and can still be read or filled again.
 */
using System;

namespace ServiceTool.Core
{
    public class Parameter : IDisposable
    {
        public int GUIFolderID;
        public byte CMD;
        public int CanParameter;
        public byte Subindexnumber;
        /// <summary>
        /// MaxValue is unsigned while MinValue and DefaultValue are signed, so only the lower limit
        /// can hold a negative number.
        /// </summary>
        public uint MaxValue;
        public int MinValue;
        public int DefaultValue;
        public double Resolution;
        public int IRAccessRightsNormal;
        public int IRAccessRightsService;
        public int IRAccessRightsDeveloper;
        public string Klartext;
        public string XName;
        public int VarType;
        public int ParameterEinheit;
        public int GUIDisplayOffset;
        public int BitsetValue;
        public int NumberParameter;
        public int DemoValue;
        public int SmallImageIndex;
        public int LargeImageIndex;
        public string Discription;
        public int ContextMenuValue;
        public int ContextMenuCanParameter;
        public int SaveThis;

        public Parameter()
        {
        }

        /// <summary>
        /// Clears this instance in place, so every holder of the reference sees the cleared values;
        /// the strings become empty, not null.
        /// </summary>
        public void Reset()
        {
            GUIFolderID = 0;
            CMD = 0;
            CanParameter = 0;
            Subindexnumber = 0;
            MaxValue = 0;
            MinValue = 0;
            DefaultValue = 0;
            Resolution = 0;
            IRAccessRightsDeveloper = 0;
            IRAccessRightsNormal = 0;
            IRAccessRightsService = 0;
            Klartext = "";
            XName = "";
            VarType = 0;
            ParameterEinheit = 0;
            GUIDisplayOffset = 0;
            BitsetValue = 0;
            NumberParameter = 0;
            DemoValue = 0;
            SmallImageIndex = 0;
            LargeImageIndex = 0;
            Discription = "";
            ContextMenuValue = 0;
            ContextMenuCanParameter = 0;
            SaveThis = 0;
        }

        /// <summary>
        /// Does exactly what Reset does and releases nothing, so the object stays usable after
        /// Dispose, for example after a using block ends.
        /// </summary>
        public void Dispose()
        {
            GUIFolderID = 0;
            CMD = 0;
            CanParameter = 0;
            Subindexnumber = 0;
            MaxValue = 0;
            MinValue = 0;
            DefaultValue = 0;
            Resolution = 0;
            IRAccessRightsDeveloper = 0;
            IRAccessRightsNormal = 0;
            IRAccessRightsService = 0;
            Klartext = "";
            XName = "";
            VarType = 0;
            ParameterEinheit = 0;
            GUIDisplayOffset = 0;
            BitsetValue = 0;
            NumberParameter = 0;
            DemoValue = 0;
            SmallImageIndex = 0;
            LargeImageIndex = 0;
            Discription = "";
            ContextMenuValue = 0;
            ContextMenuCanParameter = 0;
            SaveThis = 0;
        }
    }
}
