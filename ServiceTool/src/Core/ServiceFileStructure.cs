/*
 * Holds a pump controller's settings as one flat record and moves it to and from disk in two
 * formats: a packed binary file and XML. ReadFile and SaveFile walk the fields in one fixed order
 * with fixed widths, because the binary file carries no names or tags and a field's position alone
 * says what it is. Adding, removing or reordering a field therefore means changing the class, both
 * methods and the offset comments together. SaveFile2 and ReadFile2 write and read the same record
 * as XML, matched by field name rather than by position.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using ServiceTool.Properties;

namespace ServiceTool.Core
{
    /// <summary>
    /// Setting record shared by both formats; the hex comments give each field's byte offset in the
    /// binary file, where every Int16 takes two bytes (little-endian as BinaryReader and
    /// BinaryWriter use them) and every byte one. For example CanPumpType starts at 0x05 and ends
    /// at 0x06, so ControlMode sits at 0x07. Being public fields without initializers, every value
    /// is 0 in a new instance.
    /// </summary>
    [Serializable]
    public class WSF
    {
        public Int16 FileVersion;               //0x00
        public byte KommunikataionType;         //0x02
        public byte PumpType;                   //0x03
        public byte PumpFamily;                 //0x04
        public Int16 CanPumpType;               //0x05

        public byte ControlMode;                //0x07
        public Int16 Setvalue;                  //0x08  
        public Int16 MinValue;                  //0x0A
        public Int16 MaxValue;                  //0x0C
        public byte PumpOnOff;                  //0x0E
        public byte LocalRemote;                //0x0F
        public byte CANAddress;                 //0x10

        public byte DoublePumpOperation;        //0x11 BMS
        public byte MemberPumpEnable;           //0x12
        public byte SSM;                        //0x13
        public byte PumpSwapIntervall;          //0x14 Hauptpumpenwechselintervall
        public byte AutoNight;                  //0x15
        public byte Key;                        //0x16
        public byte FactoryReset;               //0x17
        public byte DisplayOrientation;         //0x18

        public byte SBM;                        //0x19
        public byte PumpKickIntervall;          //0x1A
        public byte PressureCorrection;         //0x1B
        public byte ErrorDetection;             //0x1C
        public Int16 ErrorOperationValue;       //0x1D
        public Int16 AutoresetTime;             //0x1F
        public Int16 Pmin;                      //0x21
        public Int16 Pmax;                      //0x23
        public byte Tmin;                       //0x25
        public byte Tmax;                       //0x26

        public byte IN1Value;                   //0x27
        public byte IN2Value;                   //0x28
        public Int16 PValue;                    //0x29
        public Int16 IValue;                    //0x2B
        public Int16 DValue;                    //0x2D
        public byte IFModule;                   //0x2F
        public Int16 PfTminValue;               //0x30
        public Int16 PfTmaxValue;               //0x32
        public byte IN1MaxValue;                //0x34
        /// <summary>
        /// Offset 0x35.
        /// </summary>
        public byte SSMMode;        
        /// <summary>
        /// Offset 0x36 and the last byte, so a complete binary file is 0x37 = 55 bytes long.
        /// </summary>
        public byte SBMMode;        
    }             

    /// <summary>
    /// Static load and save routines for the record; the binary pair and the XML pair are separate
    /// formats, so a file written by one pair can only be read back by the same pair.
    /// </summary>
    public class ReadServiceFile
    {
        /// <summary>
        /// Opens FileName and fills a new record by reading each field in offset order, returning
        /// it once the last byte at 0x36 is consumed. A file shorter than 55 bytes throws
        /// EndOfStreamException partway through, and any bytes after the 55th are left unread.
        /// </summary>
        public static WSF ReadFile(string FileName, string FilePath)
        {
            WSF ControllerData = new WSF();
            // The encoding only matters for strings, and none are read here, so it does not affect
            // the values.
            var BinReader = new BinaryReader(File.Open(FileName, System.IO.FileMode.Open), System.Text.Encoding.Default);

            // The read order and the ReadInt16 or ReadByte choice on each line must match SaveFile
            // line for line, or every later field shifts to the wrong offset.
            ControllerData.FileVersion              = BinReader.ReadInt16();
            ControllerData.KommunikataionType       = BinReader.ReadByte();
            ControllerData.PumpType                 = BinReader.ReadByte();
            ControllerData.PumpFamily               = BinReader.ReadByte();
            ControllerData.CanPumpType              = BinReader.ReadInt16();

            ControllerData.ControlMode              = BinReader.ReadByte();
            ControllerData.Setvalue                 = BinReader.ReadInt16();
            ControllerData.MinValue                 = BinReader.ReadInt16();
            ControllerData.MaxValue                 = BinReader.ReadInt16();
            ControllerData.PumpOnOff                = BinReader.ReadByte();
            ControllerData.LocalRemote              = BinReader.ReadByte();
            ControllerData.CANAddress               = BinReader.ReadByte();

            ControllerData.DoublePumpOperation      = BinReader.ReadByte();
            ControllerData.MemberPumpEnable         = BinReader.ReadByte();
            ControllerData.SSM                      = BinReader.ReadByte();
            ControllerData.PumpSwapIntervall        = BinReader.ReadByte();
            ControllerData.AutoNight                = BinReader.ReadByte();
            ControllerData.Key                      = BinReader.ReadByte();
            ControllerData.FactoryReset             = BinReader.ReadByte();
            ControllerData.DisplayOrientation       = BinReader.ReadByte();

            ControllerData.SBM                      = BinReader.ReadByte();
            ControllerData.PumpKickIntervall        = BinReader.ReadByte();
            ControllerData.PressureCorrection       = BinReader.ReadByte();
            ControllerData.ErrorDetection           = BinReader.ReadByte();
            ControllerData.ErrorOperationValue      = BinReader.ReadInt16();
            ControllerData.AutoresetTime            = BinReader.ReadInt16();
            ControllerData.Pmin                     = BinReader.ReadInt16();
            ControllerData.Pmax                     = BinReader.ReadInt16();
            ControllerData.Tmin                     = BinReader.ReadByte();
            ControllerData.Tmax                     = BinReader.ReadByte();

            ControllerData.IN1Value                 = BinReader.ReadByte();
            ControllerData.IN2Value                 = BinReader.ReadByte();
            ControllerData.PValue                   = BinReader.ReadInt16();
            ControllerData.IValue                   = BinReader.ReadInt16();
            ControllerData.DValue                   = BinReader.ReadInt16();
            ControllerData.IFModule                 = BinReader.ReadByte();
            ControllerData.PfTminValue              = BinReader.ReadInt16();
            ControllerData.PfTmaxValue              = BinReader.ReadInt16();
            ControllerData.IN1MaxValue              = BinReader.ReadByte();
            ControllerData.SSMMode                  = BinReader.ReadByte();
            ControllerData.SBMMode                  = BinReader.ReadByte();
            // Closing the reader also closes the file stream it wraps.
            BinReader.Close();
            return ControllerData;
        }

        /// <summary>
        /// Writes the record as the 55-byte binary layout that ReadFile expects, making sure the
        /// configured save directory exists first. FileMode.Create replaces any existing file of
        /// that name, truncating it.
        /// </summary>
        public static void SaveFile(string FileName, string FilePath, WSF Data)
        {
            if (!Directory.Exists(Settings.Default.SaveFilePath))
            {
                Directory.CreateDirectory(Settings.Default.SaveFilePath);
            }
            var BinWriter = new BinaryWriter(File.Open(FileName, System.IO.FileMode.Create), System.Text.Encoding.Default);

            // BinaryWriter picks the width from each field's type, so an Int16 writes two bytes
            // and a byte one; changing a field's type changes the file layout.
            BinWriter.Write(Data.FileVersion);
            BinWriter.Write(Data.KommunikataionType);
            BinWriter.Write(Data.PumpType);
            BinWriter.Write(Data.PumpFamily);
            BinWriter.Write(Data.CanPumpType);

            BinWriter.Write(Data.ControlMode);      
            BinWriter.Write(Data.Setvalue);         
            BinWriter.Write(Data.MinValue);         
            BinWriter.Write(Data.MaxValue);         
            BinWriter.Write(Data.PumpOnOff);        
            BinWriter.Write(Data.LocalRemote);      
            BinWriter.Write(Data.CANAddress);       
                                                    
            BinWriter.Write(Data.DoublePumpOperation);
            BinWriter.Write(Data.MemberPumpEnable);
            BinWriter.Write(Data.SSM);              
            BinWriter.Write(Data.PumpSwapIntervall);
            BinWriter.Write(Data.AutoNight);        
            BinWriter.Write(Data.Key);              
            BinWriter.Write(Data.FactoryReset);     
            BinWriter.Write(Data.DisplayOrientation);

            BinWriter.Write(Data.SBM);      
            BinWriter.Write(Data.PumpKickIntervall);
            BinWriter.Write(Data.PressureCorrection);
            BinWriter.Write(Data.ErrorDetection);
            BinWriter.Write(Data.ErrorOperationValue);
            BinWriter.Write(Data.AutoresetTime);
            BinWriter.Write(Data.Pmin);
            BinWriter.Write(Data.Pmax);
            BinWriter.Write(Data.Tmin);
            BinWriter.Write(Data.Tmax);

            BinWriter.Write(Data.IN1Value);
            BinWriter.Write(Data.IN2Value);
            BinWriter.Write(Data.PValue);
            BinWriter.Write(Data.IValue);
            BinWriter.Write(Data.DValue);
            BinWriter.Write(Data.IFModule);
            BinWriter.Write(Data.PfTminValue);
            BinWriter.Write(Data.PfTmaxValue);
            BinWriter.Write(Data.IN1MaxValue);
            BinWriter.Write(Data.SSMMode);
            BinWriter.Write(Data.SBMMode);

            // Flushes buffered bytes to the stream before it is closed.
            BinWriter.Flush();
            BinWriter.Close();
        }

        /// <summary>
        /// Writes the record as XML with one element per public field, named after the field;
        /// FileMode.Create overwrites an existing file.
        /// </summary>
        public static void SaveFile2(string FileName, string FilePath, WSF Data) 
        {
            FileStream myFileStream = new FileStream(FileName, System.IO.FileMode.Create);
            // XmlSerializer needs a public parameterless constructor and public members, which the
            // record has.
            XmlSerializer xs = new XmlSerializer(typeof(WSF));
            xs.Serialize(myFileStream, Data);
            myFileStream.Close();
            myFileStream.Dispose();
        }

        /// <summary>
        /// Reads back a file written by SaveFile2; null is returned only if deserialization yields
        /// nothing, and an element missing from the file leaves that field at 0.
        /// </summary>
        public static WSF ReadFile2(string FileName, string FilePath)
        {
            WSF tmp = null;
            FileStream myFileStream = new FileStream(FileName, System.IO.FileMode.Open);
            XmlSerializer xs = new XmlSerializer(typeof(WSF));
            // Any DTD in the file makes reading throw instead of being processed, and with no
            // resolver no outside resources are fetched.
            XmlReaderSettings readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
            // The reader is disposed before the underlying stream is closed below.
            using (XmlReader reader = XmlReader.Create(myFileStream, readerSettings))
            {
                tmp = (WSF)xs.Deserialize(reader);
            }
            myFileStream.Close();
            myFileStream.Dispose();
            return tmp;
        }

    }
}
