/*
 * Builds an in-memory DataSet with three tables: parameter rows, context-menu rows and folder
 * rows. A relation on folderID ties the parameter rows to the folder rows. The caller first sets
 * the public pump fields. LoadDataTable then uses CommInterface, the pump family and a page number
 * to choose which fill methods add rows and how many rows were added. GetTableParameter,
 * GetAllTableParameter and GetContextTableParameter build DataTable.Select filters from those
 * fields and copy the matching rows into Parameter arrays. ClearAll empties all three tables so
 * the next load starts from scratch.
 */
using System;
using System.Data;
using ServiceTool.Util;

namespace ServiceTool.Core
{
    internal partial class DataSets : IDisposable
   {
      /// <summary>
      /// Owns the three tables and the folder relation; Dispose releases it together with them.
      /// </summary>
      private DataSet ds = new DataSet ();
      /// <summary>
      /// Parameter rows that GetTableParameter and GetAllTableParameter read; this is the child
      /// side of the folder relation, so its folderID values must exist in folder.
      /// </summary>
      private DataTable anzeigen;
      private DataTable folder;
      /// <summary>
      /// Read only by GetContextTableParameter; it takes part in no relation, so its folderID
      /// values are not checked against folder.
      /// </summary>
      private DataTable contextMenu;
      /// <summary>
      /// Scratch references that each table builder and FillFolderDataTable overwrite; they carry
      /// nothing from one call to the next.
      /// </summary>
      private DataColumn column;
      private DataRow row;
      /// <summary>
      /// Count of rows from the last LoadDataTable call; it is also set when nothing was loaded,
      /// and then holds 0.
      /// </summary>
      private int insterted_columns;
      private bool Data2Save;
      /// <summary>
      /// Pump description set from outside. CANPumptype, Pumpentyp and InfraRedServiceRight choose
      /// the Select filter in the two parameter getters, and CommInterface chooses the fill branch
      /// in LoadDataTable.
      /// </summary>
      public PumpEnums.Regelarten Regelart;
      public PumpEnums.Pumptype Pumpentyp;
      public PumpEnums.CANPumptype CANPumptype;
      public PumpEnums.CANRegelarten CANRegelart;
      public PumpEnums.InterfaceModule InterfaceModule;
      public bool InfraRedServiceRight;
      public PumpEnums.CommunicationsInterfaces CommInterface;
      public CorePump corePump;

      /// <summary>
      /// Only the schema is built here; the tables stay empty until LoadDataTable fills them.
      /// </summary>
      public DataSets()
      {
         CreateDataTables ();
      }

      /// <summary>
      /// Calling this a second time on the same instance throws a DuplicateNameException, because
      /// ds.Tables.Add rejects a table name that is already present.
      /// </summary>
      public void CreateDataTables()
      {
         CreateAnzeigenDataTable ();
         CreateFolderDataTable ();
         CreateContextMenuDataTable ();
         // This must run last, because the relation needs the folderID columns of both folder and
         // anzeigen to exist.
         AddRelations ();
      }

      /// <summary>
      /// maxValue is the only long column, and the getters read it back with Convert.ToUInt32, so
      /// stored values must lie in 0 to 4294967295. SaveThis exists only in this table.
      /// </summary>
      private void CreateAnzeigenDataTable()
      {
         anzeigen = ds.Tables.Add ("AnzeigenIRFastEP");

         // parameterID

         column = anzeigen.Columns.Add ("parameterID", typeof (int));
         // With seed 1 and step 1, rows created with NewRow and no explicit id get parameterID 1,
         // 2, 3 and so on in the order they are created.
         column.AutoIncrement = true;
         column.AutoIncrementSeed = 1;
         column.AutoIncrementStep = 1;
         // Adding a row whose parameterID is already in the table throws a ConstraintException;
         // with auto-increment this can only happen when a fill sets the id itself.
         anzeigen.Constraints.Add (new UniqueConstraint ("parameterID_constaint", column));

         // FolderID

         anzeigen.Columns.Add ("folderID", typeof (int));

         // irCommando

         anzeigen.Columns.Add ("irCommando", typeof (int));

         // canParameternumber

         anzeigen.Columns.Add ("canParameter", typeof (int));

         // canSubindex  

         anzeigen.Columns.Add ("canSubindex", typeof (int));

         // maxValue

         anzeigen.Columns.Add ("maxValue", typeof (long));

         // minValue

         anzeigen.Columns.Add ("minValue", typeof (int));

         // defaultValue

         anzeigen.Columns.Add ("defaultValue", typeof (int));

         // Resolution

         anzeigen.Columns.Add ("resolution", typeof (float));

         // irRightsUser

         anzeigen.Columns.Add ("irRightsUser", typeof (int));

         // irRightsService

         anzeigen.Columns.Add ("irRightsService", typeof (int));

         // irRigthsDeveloper

         anzeigen.Columns.Add ("irRightsDeveloper", typeof (int));

         // nameKlartext

         anzeigen.Columns.Add ("nameKlartext", typeof (string));

         // nameInt

         anzeigen.Columns.Add ("nameInt", typeof (string));

         // parameterSize

         anzeigen.Columns.Add ("parameterSize", typeof (int));

         // parameterEinheit

         anzeigen.Columns.Add ("parameterEinheit", typeof (int));

         // GUIDisplayOffset

         anzeigen.Columns.Add ("parameterOffset", typeof (int));

         // BitsetValue

         anzeigen.Columns.Add ("Bitset", typeof (int));

         // 0 for EP, 1 for DP

         anzeigen.Columns.Add ("EP_DP", typeof (int));

         // Text-Number

         anzeigen.Columns.Add ("Text_Number", typeof (int));

         // DemoValue

         anzeigen.Columns.Add ("Demo_Value", typeof (int));

         // SmallImageIndex

         anzeigen.Columns.Add ("SmallImageIndex", typeof (int));

         // LargeImageIndex

         anzeigen.Columns.Add ("LargeImageindex", typeof (int));

         // Description

         anzeigen.Columns.Add ("Description", typeof (string));

         // ContextMenuValue

         anzeigen.Columns.Add ("ContextMenuValue", typeof (int));

         // General

         anzeigen.Columns.Add ("SaveThis", typeof (int));
      }

      /// <summary>
      /// Its columns match anzeigen in name and order through ContextMenuValue. It has no SaveThis
      /// and adds ContextMenuCANParameter, which GetContextTableParameter uses as a second lookup
      /// key.
      /// </summary>
      private void CreateContextMenuDataTable()
      {
         contextMenu = ds.Tables.Add ("ContextMenuIRFastEP");

         // parameterID

         column = contextMenu.Columns.Add ("parameterID", typeof (int));
         column.AutoIncrement = true;
         column.AutoIncrementSeed = 1;
         column.AutoIncrementStep = 1;
         // The constraint has the same name as the one in anzeigen; this is allowed because
         // constraint names only have to be unique within one table.
         contextMenu.Constraints.Add (new UniqueConstraint ("parameterID_constaint", column));

         // FolderID

         contextMenu.Columns.Add ("folderID", typeof (int));

         // irCommando

         contextMenu.Columns.Add ("irCommando", typeof (int));

         // canParameternumber

         contextMenu.Columns.Add ("canParameter", typeof (int));

         // canSubindex  

         contextMenu.Columns.Add ("canSubindex", typeof (int));

         // maxValue

         contextMenu.Columns.Add ("maxValue", typeof (long));

         // minValue

         contextMenu.Columns.Add ("minValue", typeof (int));

         // defaultValue

         contextMenu.Columns.Add ("defaultValue", typeof (int));

         // Resolution

         contextMenu.Columns.Add ("resolution", typeof (float));

         // irRightsUser

         contextMenu.Columns.Add ("irRightsUser", typeof (int));

         // irRightsService

         contextMenu.Columns.Add ("irRightsService", typeof (int));

         // irRigthsDeveloper

         contextMenu.Columns.Add ("irRightsDeveloper", typeof (int));

         // nameKlartext

         contextMenu.Columns.Add ("nameKlartext", typeof (string));

         // nameInt

         contextMenu.Columns.Add ("nameInt", typeof (string));

         // Size

         contextMenu.Columns.Add ("parameterSize", typeof (int));

         // Unit

         contextMenu.Columns.Add ("parameterEinheit", typeof (int));

         // Offset

         contextMenu.Columns.Add ("parameterOffset", typeof (int));

         // Bitset

         contextMenu.Columns.Add ("Bitset", typeof (int));

         // 0 for EP, 1 for DP

         contextMenu.Columns.Add ("EP_DP", typeof (int));

         // Text-Number

         contextMenu.Columns.Add ("Text_Number", typeof (int));

         // DemoVAlue

         contextMenu.Columns.Add ("Demo_Value", typeof (int));

         // Small Imageindex

         contextMenu.Columns.Add ("SmallImageIndex", typeof (int));

         // Large imageindex

         contextMenu.Columns.Add ("LargeImageindex", typeof (int));

         // Description

         contextMenu.Columns.Add ("Description", typeof (string));

         // ContextMenuvalue

         contextMenu.Columns.Add ("ContextMenuValue", typeof (int));

         // CANContextvalue

         contextMenu.Columns.Add ("ContextMenuCANParameter", typeof (int));

      }

      /// <summary>
      /// ID is an auto-numbered row key. folderID is the value that parameter rows refer to, and
      /// the relation makes it unique.
      /// </summary>
      private void CreateFolderDataTable()
      {
         folder = ds.Tables.Add ("FolderIRFast");

         // ID

         column = folder.Columns.Add ("ID", typeof (int));
         column.AutoIncrement = true;
         column.AutoIncrementSeed = 1;
         column.AutoIncrementStep = 1;
         // The relation added in AddRelations puts a second, separate unique constraint on
         // folderID.
         folder.Constraints.Add (new UniqueConstraint ("ID_constaint", column));

         // folderID

         folder.Columns.Add ("folderID", typeof (int));

         // nameKlartext

         folder.Columns.Add ("nameKlartext", typeof (string));

         // nameInt

         folder.Columns.Add ("nameInt", typeof (string));

         // wert1

         folder.Columns.Add ("wert1", typeof (int));

         // wert2

         folder.Columns.Add ("wert2", typeof (int));

         // wert3

         folder.Columns.Add ("wert3", typeof (int));

         // wert4

         folder.Columns.Add ("wert4", typeof (int));

         // wert5

         folder.Columns.Add ("wert5", typeof (int));

         // wert6

         folder.Columns.Add ("wert6", typeof (int));

         // wert7

         folder.Columns.Add ("wert7", typeof (int));

         // wert8

         folder.Columns.Add ("wert8", typeof (int));

         // wert9

         folder.Columns.Add ("wert9", typeof (int));
      }

      private void AddRelations()
      {
         // Adding a relation with this overload also creates a UniqueConstraint on folder.folderID
         // and a ForeignKeyConstraint on anzeigen.folderID. Adding a parameter row whose non-null
         // folderID has no folder row therefore throws, which is why LoadDataTable fills folder
         // before it fills any parameter rows.
         ds.Relations.Add ("folder_anzeigen_rel",
             folder.Columns ["folderID"],
             anzeigen.Columns ["folderID"]);
      }

      /// <summary>
      /// Returns the visible parameters of one folder, ordered by parameterOffset. If nothing
      /// matches, the result is a one-element array whose only entry is null, not an empty array.
      /// Rows are written starting at StartCounter, and the array is sized to StartCounter plus
      /// the number of matches.
      /// </summary>
      public Parameter [] GetTableParameter(int FolderId, int StartCounter, int DataTable)
      {
         // Holds the DataTable.Select filter expression built below.
         string iformatstir;
         // Starts empty, so a DataTable value other than 0 skips the query and leads to the
         // one-null-slot result.
         DataRow [] rowa = new DataRow [0];
         Parameter [] ReturnParameter = new Parameter [1];
         int counter = StartCounter;

         // select which pump family with which rights

         if ((CANPumptype == PumpEnums.CANPumptype.SinglePumpe) || (Pumpentyp == 0))
         {
            // A single CAN pump, or a Pumpentyp equal to the enum value 0, limits the query to
            // rows with EP_DP = 0. The service-right flag decides which rights column must be
            // positive.
            if (!InfraRedServiceRight)
            {
               // For example, FolderId 7 gives "folderID = 7 AND EP_DP = 0 AND irRightsUser > 0".
               iformatstir = "folderID = " + FolderId.ToString () + " AND EP_DP = 0 AND irRightsUser > 0";
            }
            else
            {
               iformatstir = "folderID = " + FolderId.ToString () + " AND EP_DP = 0 AND irRightsService > 0";
            }
         }
         else
         {
            // Here there is no EP_DP term, so rows with either EP_DP value qualify as long as the
            // chosen rights column is positive.
            if (!InfraRedServiceRight)
            {
               iformatstir = "folderID = " + FolderId.ToString () + " AND irRightsUser > 0";
            }
            else
            {
               iformatstir = "folderID = " + FolderId.ToString () + " AND irRightsService > 0";
            }
         }


         // Only DataTable 0 runs a query. Rows are sorted by ascending parameterOffset, so array
         // order follows the display offset.
         switch (DataTable)
         {
            case 0:
               // Status
               rowa = anzeigen.Select (iformatstir, "parameterOffset");
               break;
         }

         if (rowa.Length >= 1)
         {

            // For example, StartCounter 2 and 3 matching rows give an array of length 5: slots 0
            // and 1 stay null and slots 2 to 4 are filled.
            ReturnParameter = new Parameter [StartCounter + rowa.Length];

            foreach (DataRow row in rowa)
            {

               ReturnParameter [counter] = new Parameter ();

               ReturnParameter [counter].GUIFolderID = Convert.ToInt32 (row ["folderID"]);
               // Convert.ToByte throws an OverflowException for values outside 0 to 255. This call
               // and the other numeric conversions throw an InvalidCastException on DBNull, so
               // each numeric column read here needs a value in every matching row.
               ReturnParameter [counter].CMD = Convert.ToByte (row ["irCommando"]);
               ReturnParameter [counter].CanParameter = Convert.ToInt32 (row ["canParameter"]);
               ReturnParameter [counter].Subindexnumber = Convert.ToByte (row ["canSubindex"]);
               // The long column is narrowed to UInt32, so a negative value or one above
               // 4294967295 throws an OverflowException.
               ReturnParameter [counter].MaxValue = Convert.ToUInt32 (row ["maxValue"]);
               ReturnParameter [counter].MinValue = Convert.ToInt32 (row ["minValue"]);
               ReturnParameter [counter].DefaultValue = Convert.ToInt32 (row ["defaultValue"]);
               ReturnParameter [counter].Resolution = Convert.ToDouble (row ["resolution"]);
               ReturnParameter [counter].IRAccessRightsNormal = Convert.ToInt32 (row ["irRightsUser"]);
               ReturnParameter [counter].IRAccessRightsService = Convert.ToInt32 (row ["irRightsService"]);
               ReturnParameter [counter].IRAccessRightsDeveloper = Convert.ToInt32 (row ["irRightsDeveloper"]);
               ReturnParameter [counter].Klartext = Convert.ToString (row ["nameKlartext"]);
               ReturnParameter [counter].XName = Convert.ToString (row ["nameInt"]);
               // Column and property names differ here: parameterSize goes into VarType,
               // parameterOffset into GUIDisplayOffset, and Text_Number into NumberParameter.
               ReturnParameter [counter].VarType = Convert.ToInt32 (row ["parameterSize"]);
               ReturnParameter [counter].ParameterEinheit = Convert.ToInt32 (row ["parameterEinheit"]);
               ReturnParameter [counter].GUIDisplayOffset = Convert.ToInt32 (row ["parameterOffset"]);
               ReturnParameter [counter].BitsetValue = Convert.ToInt32 (row ["Bitset"]);
               ReturnParameter [counter].NumberParameter = Convert.ToInt32 (row ["Text_Number"]);
               ReturnParameter [counter].DemoValue = Convert.ToInt32 (row ["Demo_Value"]);
               ReturnParameter [counter].SmallImageIndex = Convert.ToInt32 (row ["SmallImageIndex"]);
               ReturnParameter [counter].Discription = Convert.ToString (row ["Description"]);
               ReturnParameter [counter].ContextMenuValue = Convert.ToInt32 (row ["ContextMenuValue"]);
               // Only this getter copies SaveThis; neither this getter nor GetAllTableParameter
               // copies LargeImageindex.
               ReturnParameter [counter].SaveThis = Convert.ToInt32 (row ["SaveThis"]);


               // The counter starts at StartCounter, so writing ends exactly at the last slot of
               // the array sized above.
               counter++;
            }
         }

         return (ReturnParameter);
      }
      /// <summary>
      /// Works like GetTableParameter without the folder term, so it returns matches from every
      /// folder. The StartCounter offset and the one-null-slot result on no match are the same, but
      /// SaveThis is not copied.
      /// </summary>
      public Parameter [] GetAllTableParameter(int StartCounter, int DataTable)
      {
         string iformatstir;
         DataRow [] rowa = new DataRow [0];
         Parameter [] ReturnParameter = new Parameter [1];
         int counter = StartCounter;

         // select which pump family with which rights

         if ((CANPumptype == PumpEnums.CANPumptype.SinglePumpe) || (Pumpentyp == 0))
         {
            if (!InfraRedServiceRight)
            {
               // With no folder term, the filter depends only on the pump type and the rights
               // flag, for example "EP_DP = 0 AND irRightsUser > 0".
               iformatstir = "EP_DP = 0 AND irRightsUser > 0";
            }
            else
            {
               iformatstir = "EP_DP = 0 AND irRightsService > 0";
            }
         }
         else
         {
            if (!InfraRedServiceRight)
            {
               iformatstir = "irRightsUser > 0";
            }
            else
            {
               iformatstir = "irRightsService > 0";
            }
         }


         switch (DataTable)
         {
            case 0:
               // Status
               rowa = anzeigen.Select (iformatstir, "parameterOffset");
               break;
         }

         if (rowa.Length >= 1)
         {

            // For example, StartCounter 0 and 4 matches give an array of length 4 with no leading
            // null slots.
            ReturnParameter = new Parameter [StartCounter + rowa.Length];

            foreach (DataRow row in rowa)
            {

               ReturnParameter [counter] = new Parameter ();

               ReturnParameter [counter].GUIFolderID = Convert.ToInt32 (row ["folderID"]);
               ReturnParameter [counter].CMD = Convert.ToByte (row ["irCommando"]);
               ReturnParameter [counter].CanParameter = Convert.ToInt32 (row ["canParameter"]);
               ReturnParameter [counter].Subindexnumber = Convert.ToByte (row ["canSubindex"]);
               ReturnParameter [counter].MaxValue = Convert.ToUInt32 (row ["maxValue"]);
               ReturnParameter [counter].MinValue = Convert.ToInt32 (row ["minValue"]);
               ReturnParameter [counter].DefaultValue = Convert.ToInt32 (row ["defaultValue"]);
               ReturnParameter [counter].Resolution = Convert.ToDouble (row ["resolution"]);
               ReturnParameter [counter].IRAccessRightsNormal = Convert.ToInt32 (row ["irRightsUser"]);
               ReturnParameter [counter].IRAccessRightsService = Convert.ToInt32 (row ["irRightsService"]);
               ReturnParameter [counter].IRAccessRightsDeveloper = Convert.ToInt32 (row ["irRightsDeveloper"]);
               ReturnParameter [counter].Klartext = Convert.ToString (row ["nameKlartext"]);
               ReturnParameter [counter].XName = Convert.ToString (row ["nameInt"]);
               ReturnParameter [counter].VarType = Convert.ToInt32 (row ["parameterSize"]);
               ReturnParameter [counter].ParameterEinheit = Convert.ToInt32 (row ["parameterEinheit"]);
               ReturnParameter [counter].GUIDisplayOffset = Convert.ToInt32 (row ["parameterOffset"]);
               ReturnParameter [counter].BitsetValue = Convert.ToInt32 (row ["Bitset"]);
               ReturnParameter [counter].NumberParameter = Convert.ToInt32 (row ["Text_Number"]);
               ReturnParameter [counter].DemoValue = Convert.ToInt32 (row ["Demo_Value"]);
               ReturnParameter [counter].SmallImageIndex = Convert.ToInt32 (row ["SmallImageIndex"]);
               ReturnParameter [counter].Discription = Convert.ToString (row ["Description"]);
               ReturnParameter [counter].ContextMenuValue = Convert.ToInt32 (row ["ContextMenuValue"]);

               counter++;
            }
         }

         return (ReturnParameter);
      }

      /// <summary>
      /// Looks up context-menu rows for one folder and CAN parameter. It first uses a filter that
      /// depends on the parameter number, then falls back to ContextMenuCANParameter. Writing
      /// starts at index 0; with no match the result is a one-element array holding null.
      /// </summary>
      public Parameter [] GetContextTableParameter(int FolderId, int canParameter, int CanSubindex, int CanBitset)
      {
         string iformatstring = "";
         DataRow [] rowa = new DataRow [1];
         Parameter [] ReturnParameter = new Parameter [1];
         int counter = 0;

         switch (canParameter)
         {
            // Only the parameter numbers listed here are narrowed further by subindex or bitset;
            // every other number matches on folder and parameter alone.
            case 81:
            case 83:
            case 9733:
            case 8995:
            case 8451:
            case 8472:
            case 8464:
            case 8465:
            case 9243:
            case 8466:
            case 9730:
               // CanBitset -1 selects the subindex form. For example, folder 3, parameter 81 and
               // subindex 2 give "folderID = 3 AND canParameter = 81 AND canSubindex = 2".
               if (CanBitset == -1)
               {
                  iformatstring = "folderID = " + FolderId.ToString () +
                                  " AND canParameter = " + canParameter.ToString () +
                                  " AND canSubindex = " + CanSubindex.ToString ();
               }
               else
               {
                  // Any other CanBitset value matches the Bitset column and ignores the subindex.
                  iformatstring = "folderID = " + FolderId.ToString () +
                                " AND canParameter = " + canParameter.ToString () +
                                " AND Bitset = " + CanBitset.ToString ();
               }
               break;

            default:
               iformatstring = "folderID = " + FolderId.ToString () +
                               " AND canParameter = " + canParameter.ToString ();
               break;
         }

         rowa = contextMenu.Select (iformatstring, "parameterOffset");

         // The fallback matches rows whose ContextMenuCANParameter equals canParameter, and
         // ignores subindex and bitset.
         if (rowa.Length == 0)
         {
            iformatstring = "folderID = " + FolderId.ToString () +
                            " AND ContextMenuCANParameter = " + canParameter.ToString ();
            rowa = contextMenu.Select (iformatstring, "parameterOffset");
         }

         if (rowa.Length >= 1)
         {
            // The array is sized to the match count with no offset, unlike the two parameter
            // getters.
            ReturnParameter = new Parameter [rowa.Length];
            foreach (DataRow row in rowa)
            {
               ReturnParameter [counter] = new Parameter ();

               ReturnParameter [counter].GUIFolderID = Convert.ToInt32 (row ["folderID"]);
               ReturnParameter [counter].CMD = Convert.ToByte (row ["irCommando"]);
               ReturnParameter [counter].CanParameter = Convert.ToInt32 (row ["canParameter"]);
               ReturnParameter [counter].Subindexnumber = Convert.ToByte (row ["canSubindex"]);
               ReturnParameter [counter].MaxValue = Convert.ToUInt32 (row ["maxValue"]);
               ReturnParameter [counter].MinValue = Convert.ToInt32 (row ["minValue"]);
               ReturnParameter [counter].DefaultValue = Convert.ToInt32 (row ["defaultValue"]);
               ReturnParameter [counter].Resolution = Convert.ToDouble (row ["resolution"]);
               ReturnParameter [counter].IRAccessRightsNormal = Convert.ToInt32 (row ["irRightsUser"]);
               ReturnParameter [counter].IRAccessRightsService = Convert.ToInt32 (row ["irRightsService"]);
               ReturnParameter [counter].IRAccessRightsDeveloper = Convert.ToInt32 (row ["irRightsDeveloper"]);
               ReturnParameter [counter].Klartext = Convert.ToString (row ["nameKlartext"]);
               ReturnParameter [counter].XName = Convert.ToString (row ["nameInt"]);
               ReturnParameter [counter].VarType = Convert.ToInt32 (row ["parameterSize"]);
               ReturnParameter [counter].ParameterEinheit = Convert.ToInt32 (row ["parameterEinheit"]);
               ReturnParameter [counter].GUIDisplayOffset = Convert.ToInt32 (row ["parameterOffset"]);
               ReturnParameter [counter].BitsetValue = Convert.ToInt32 (row ["Bitset"]);
               ReturnParameter [counter].NumberParameter = Convert.ToInt32 (row ["Text_Number"]);
               ReturnParameter [counter].DemoValue = Convert.ToInt32 (row ["Demo_Value"]);
               ReturnParameter [counter].SmallImageIndex = Convert.ToInt32 (row ["SmallImageIndex"]);
               // Only the context-menu lookup copies LargeImageindex and ContextMenuCANParameter.
               ReturnParameter [counter].LargeImageIndex = Convert.ToInt32 (row ["LargeImageindex"]);
               ReturnParameter [counter].Discription = Convert.ToString (row ["Description"]);
               ReturnParameter [counter].ContextMenuValue = Convert.ToInt32 (row ["ContextMenuValue"]);
               ReturnParameter [counter].ContextMenuCanParameter = Convert.ToInt32 (row ["ContextMenuCANParameter"]);
               counter++;
            }
         }

         return (ReturnParameter);
      }

      /// <summary>
      /// Returns "" when no folder row has this folderID.
      /// </summary>
      public string GetFolderName(int FolderId)
      {
         string Name = "";

         DataRow [] row;
         string iformatstring = "folderID = " + FolderId.ToString ();
         // With the unique constraint on folderID, at most one row can match, so row[0] is that
         // folder.
         row = folder.Select (iformatstring);

         if ((row != null) && (row.Length > 0))
         {
            Name = Convert.ToString (row [0] ["nameInt"]);
            // Both branches read nameKlartext, so the nameInt comparison does not change the
            // result. For rows made by FillFolderDataTable, that value is "".
            if (Name.Equals ("1234"))
            {
               Name = Convert.ToString (row [0] ["nameKlartext"]);
            }
            else
            {
               Name = Convert.ToString (row [0] ["nameKlartext"]);
            }
         }
         return (Name);
      }

      /// <summary>
      /// The child table is cleared before folder; DataTable.Clear throws when enforced relations
      /// would leave child rows without their parent.
      /// </summary>
      public void ClearAll()
      {
         anzeigen.Clear ();
         folder.Clear ();
         contextMenu.Clear ();
      }

      /// <summary>
      /// One folder row for each tree-node id (0 to 50) that parameter rows point to, so the
      /// relation finds their folder. Runs once after each ClearAll.
      /// </summary>
      private void FillFolderDataTable()
      {
         // This guard keeps a second call from adding folderID values that already exist, which
         // the relation's unique constraint would reject.
         if (folder.Rows.Count > 0)
            return;

         for (int folderId = 0; folderId <= 50; folderId++)
         {
            // IDs 0 to 50 give 51 rows; nameInt is the id as a decimal string, for example "12".
            row = folder.NewRow ();
            row ["folderID"] = folderId;
            row ["nameKlartext"] = "";
            row ["nameInt"] = folderId.ToString ();
            folder.Rows.Add (row);
         }
      }

      public void Dispose()
      {
         // Disposing the DataSet does not remove the table references; do not use this object
         // after Dispose.
         ds.Dispose ();
      }

      /// <summary>
      /// Loads one page of rows and returns how many were added. Data2Load chooses the page,
      /// PumpFamilytype the family-specific fill methods and ContextMenu whether page 2 or 4 fills
      /// the context-menu table instead. Every branch that loads anything fills folder first.
      /// </summary>
      public int LoadDataTable(int PumpFamilytype, bool _2Save, int Data2Load, bool ContextMenu)
      {


         int InsertedParameters = 0;
         // The save flag is stored before any fill method runs.
         Data2Save = _2Save;

         // IRFast and CAN share the family switch; every other interface uses the IRLow fill
         // methods for all families.
         switch (CommInterface)
         {
            case PumpEnums.CommunicationsInterfaces.IRFast:
            case PumpEnums.CommunicationsInterfaces.CAN:
               // PumpFamilytype is compared with the PumpenFamilie values cast to int. A family
               // not listed here loads nothing, not even folders, and returns 0.
               switch (PumpFamilytype)
               {

                  // Stratos has its own set of fill methods; TOPE, ILE and MVIE share the _TL set
                  // below.
                  case (int)ServiceTool.Util.PumpEnums.PumpenFamilie.Stratos:
                     FillFolderDataTable ();

                     // Only pages 1, 2, 3, 4, 10, 11 and 100 add rows. Pages 5 to 9, 12 and any
                     // unlisted value leave the count at 0.
                     switch (Data2Load)
                     {

                        case 1:
                           // Status
                           InsertedParameters = FillAnzeigenDataTableIRFast ();
                           break;

                        case 2:
                           // Bedienung
                           if (!ContextMenu)
                           {
                              // The running count is passed in and the updated count is returned;
                              // the context-menu branch below leaves it at 0.
                              InsertedParameters = FillBedienenDataTableIRFast (InsertedParameters);
                           }
                           else
                              FillContextMenuItems ();
                           break;

                        case 3:
                           // Statostik
                           InsertedParameters = AddStatistik2Anzeigen (InsertedParameters);
                           break;

                        case 4:
                           // Errors
                           if (!ContextMenu)
                           {
                              // The three error fills are chained, each starting from the count
                              // returned by the one before, so the result is their total.
                              InsertedParameters = AddFehler2Anzeigen (InsertedParameters);
                              InsertedParameters = AddDatenvordemFehler2Anzeigen (InsertedParameters);
                              InsertedParameters = AddTestPumpe2Anzeigen (InsertedParameters);
                           }
                           else
                              FillContextMenuItems ();
                           break;

                        case 5:
                           // Params
                           break;

                        case 6:
                           // Customer
                           break;

                        case 7:
                           // MotorDesc
                           break;

                        case 8:
                           // Factory
                           break;

                        case 9:
                           // Services
                           break;

                        case 10:
                           // ServiceData
                           InsertedParameters = FillServiceDataAnzeigen (InsertedParameters);
                           break;

                        case 11:
                           // Developer
                           InsertedParameters = FillDeveloperDataAnzeigen (InsertedParameters);
                           break;

                        case 12:
                           // Comands
                           break;

                        case 100:
                           // Save
                           InsertedParameters = FillSaveData2Anzeigen (InsertedParameters);
                           break;
                     }
                     // This is written here and again after the outer switch, so it matches the
                     // return value either way.
                     insterted_columns = InsertedParameters;
                     break;

                  // These three families use the same _TL fill methods and the same page layout as
                  // Stratos.
                  case (int)ServiceTool.Util.PumpEnums.PumpenFamilie.TOPE:
                  case (int)ServiceTool.Util.PumpEnums.PumpenFamilie.ILE:
                  case (int)ServiceTool.Util.PumpEnums.PumpenFamilie.MVIE:
                     FillFolderDataTable ();

                     switch (Data2Load)
                     {
                        case 1:
                           // Status
                           InsertedParameters = FillAnzeigenDataTable_TL ();
                           break;

                        case 2:
                           // Bedienung
                           if (!ContextMenu)
                           {
                              InsertedParameters = AddBedienen2Anzeigen_TL (InsertedParameters);
                           }
                           else
                              FillContextMenuItems ();

                           break;

                        case 3:
                           // Statostik
                           InsertedParameters = AddStatistik2Anzeigen_TL (InsertedParameters);
                           break;

                        case 4:
                           // Errors
                           if (!ContextMenu)
                           {
                              InsertedParameters = AddFehler2Anzeigen (InsertedParameters);
                              InsertedParameters = AddDatenvordemFehler2Anzeigen (InsertedParameters);
                              InsertedParameters = AddTestPumpe2Anzeigen (InsertedParameters);
                           }
                           else
                              FillContextMenuItems ();
                           break;

                        case 5:
                           // Params
                           break;

                        case 6:
                           // Customer
                           break;

                        case 7:
                           // MotorDesc
                           break;

                        case 8:
                           // Factory
                           break;

                        case 9:
                           // Services
                           break;

                        case 10:
                           // ServiceData
                           InsertedParameters = FillServiceDataAnzeigen_TL (InsertedParameters);
                           break;

                        case 11:
                           // Developer
                           InsertedParameters = FillDeveloperDataAnzeigen_TL (InsertedParameters);
                           break;

                        case 12:
                           // Comands
                           break;

                        case 100:
                           // Save
                           InsertedParameters = FillSaveData2Anzeigen_TL (InsertedParameters);
                           break;

                        default:
                           break;
                     }
                     insterted_columns = InsertedParameters;
                     break;
               }
               break;

            // This branch ignores PumpFamilytype, so every family gets the same IRLow fill
            // methods.
            default:
               FillFolderDataTable ();

               switch (Data2Load)
               {
                  case 1:
                     // Status
                     InsertedParameters = FillAnzeigenDataTableIRLow ();
                     break;

                  case 2:
                     // Bedienung
                     if (!ContextMenu)
                     {
                        InsertedParameters = FillBedienenDataTableIRLow (InsertedParameters);
                     }
                     else
                        FillContextMenuItemsIRSlow ();

                     break;

                  case 3:
                     // Statostik
                     InsertedParameters = AddStatistik2AnzeigenIRLow (InsertedParameters);
                     break;

                  // This page ignores the ContextMenu flag and always runs the three chained error
                  // fills.
                  case 4:
                     // Errors
                     InsertedParameters = AddFehler2AnzeigenIRLow (InsertedParameters);
                     InsertedParameters = AddDatenvordemFehler2AnzeigenIRLow (InsertedParameters);
                     InsertedParameters = AddTestPumpe2AnzeigenIRLow (InsertedParameters);
                     break;

                  case 5:
                     // Params
                     break;

                  case 6:
                     // Customer
                     break;

                  case 7:
                     // MotorDesc
                     break;

                  case 8:
                     // Factory
                     break;

                  case 9:
                     // Services
                     break;

                  case 10:
                     // ServiceData
                     InsertedParameters = FillServiceDataAnzeigenIRSlow (InsertedParameters);
                     break;

                  case 11:
                     // Developer
                     InsertedParameters = FillDeveloperDataAnzeigenSlow (InsertedParameters);
                     break;

                  case 100:
                     // Save
                     InsertedParameters = FillSaveData2AnzeigenIRLow (InsertedParameters);
                     break;
               }
               break;
         }
         // It covers the IRFast and CAN cases with a family that is not listed, where nothing was
         // loaded and the count is 0.
         insterted_columns = InsertedParameters;

         return (InsertedParameters);
      }
   }
}
