/*
 * Turns numeric result and error codes from communication, read, write and test results into
 * display text. Most of that text comes from Localization.GetAppLocalString keys and the rest is
 * fixed strings. Each method is a stateless static lookup: a primary code decides whether a table
 * of detail codes or a short table of negative codes applies, and anything unmatched falls back to
 * an empty string or a generic text. The five bool helpers each compare one result value with a
 * fixed code and are independent of the string lookups.
 */
using System;

namespace ServiceTool.Core
{
    class ErrorDecoding
    {
        /// <summary>
        /// value decides which argument is looked up: -1 means the detail is in errorcode, where 1
        /// to 13 have texts; any other value is itself matched against -1000, -1001 and -1002. For
        /// example, (-1, 1) yields key "249" and (-1, 12) yields key "259", while (5, 7) yields an
        /// empty string because 5 is neither -1 nor a listed negative code.
        /// </summary>
        public static string GetCommunicationErrors(int value, int errorcode)
        {
            if (value == -1)
            {
                switch (errorcode)
                {
                    // Code 0 returns an empty string, just like the default branch, so callers
                    // cannot tell a zero detail code from an unknown one.
                    case 0:
                        return "";
                    case 1:
                        return Localization.GetAppLocalString("249");
                    case 2:
                        return Localization.GetAppLocalString("250");
                    case 3:
                        return Localization.GetAppLocalString("251");
                    case 4:
                        return Localization.GetAppLocalString("252");
                    case 5:
                        return Localization.GetAppLocalString("253");
                    case 6:
                        return Localization.GetAppLocalString("254");
                    case 7:
                        return Localization.GetAppLocalString("255");
                    case 8:
                        return Localization.GetAppLocalString("256");
                    case 9:
                        return Localization.GetAppLocalString("257");
                    case 10:
                        return Localization.GetAppLocalString("258");
                    case 11:
                        return Localization.GetAppLocalString("260");
                    case 12:
                        return Localization.GetAppLocalString("259");
                    case 13:
                        return Localization.GetAppLocalString("261");
                    default:
                        return "";
                }
            }
            else
                switch (value)
                {
                    // Only these three negative values produce text here. Zero and every positive
                    // value fall through to the empty string.
                    case -1000:
                        return Localization.GetAppLocalString("262");
                    case -1001:
                        return Localization.GetAppLocalString("263");
                    case -1002:
                        // Unlike the neighbouring cases, this text is fixed English and does not
                        // go through Localization.
                        return "Serialport-Object does not exist";
                    default:
                        return "";
                }
        }

        /// <summary>
        /// The first argument is the status and the second is the detail. data == 0 selects a
        /// reason by value, and an unlisted value still gets a fixed fallback text rather than an
        /// empty string. Any other data is matched only against -1000 and -1001, so a positive data
        /// count returns an empty string. For example, (0, 18) gives the no-read-permission text
        /// and (4, 18) gives an empty string.
        /// </summary>
        public static string GetReadError(int data, int value)
        {
            if (data == 0)
            {
                switch (value)
                {
                    // Detail 0 and the default branch give two separate fixed texts.
                    case 0:
                        return "Error: Readed 0 bytes out.";
                    // Details 1 and 12 share key "249", which GetCommunicationErrors also uses for
                    // errorcode 1.
                    case 1:
                        return Localization.GetAppLocalString("249");
                    case 11:
                        return "Error: not Allowed.";
                    case 12:
                        return Localization.GetAppLocalString("249");
                    case 18:
                        return "Error: No read permission.";
                    case 19:
                        return "Error: Not enough space for data.";
                    case 20:
                        return Localization.GetAppLocalString("256");
                    // The same fixed non-localized text is returned for detail 21 in
                    // GetWriteError.
                    case 21:
                        return "Kein Start möglich.";
                    default:
                        return "Error: Readed 0 Bytes.";
                }
            }
            else
                switch (data)
                {
                    case -1000:
                        return Localization.GetAppLocalString("262");
                    case -1001:
                        return Localization.GetAppLocalString("263");
                    default:
                        return "";
                }
        }

        /// <summary>
        /// Argument roles are the same as in GetReadError, with the status first and the detail
        /// second, even though the parameter names are swapped. value == 0 picks among the detail
        /// codes, where 13 to 17 exist only for writes, and an unlisted detail gets a fixed
        /// fallback text. Any other value is matched against -1000 and -1001 only, so a positive
        /// value returns an empty string. For example, (0, 15) gives the value-too-high text and
        /// (0, 99) gives the written-0-bytes text.
        /// </summary>
        public static string GetWriteError(int value, int data)
        {
            if (value == 0)
                switch (data)
                {
                    case 11:
                        return "Error: not Allowed.";
                    case 1:
                        return Localization.GetAppLocalString("249");
                    case 12:
                        return Localization.GetAppLocalString("249");
                    case 13:
                        return "Error: Wrong size.";
                    case 14:
                        return "Error: Datablock too long.";
                    case 15:
                        return "Error: Value too high.";
                    case 16:
                        return "Error: Value too low.";
                    case 17:
                        return "Error: No write permission.";
                    case 20:
                        return Localization.GetAppLocalString("256");
                    case 21:
                        return "Kein Start möglich.";
                    default:
                        return "Error: Written 0 bytes in.";
                }
            else
                switch (value)
                {
                    case -1000:
                        return Localization.GetAppLocalString("262");
                    case -1001:
                        return Localization.GetAppLocalString("263");
                    default:
                        return "";
                };
        }

        /// <summary>
        /// Maps a sparse error index to a localized text. Gaps such as 13, 14, 17, 19 and 22, like
        /// any other unlisted index, fall to key "23". Every path goes through Localization, so
        /// this method, unlike the others here, never returns a literal empty string.
        /// </summary>
        public static string GetErrorString(int errorIndex)
        {
            // The switch has a default branch, so tmp is assigned on every path before the return.
            string tmp;

            switch (errorIndex)
            {
                case 0: tmp = Localization.GetAppLocalString("264"); break;
                case 1: tmp = Localization.GetAppLocalString("414"); break;
                case 2: tmp = Localization.GetAppLocalString("265"); break;
                case 3: tmp = Localization.GetAppLocalString("266"); break;
                case 4: tmp = Localization.GetAppLocalString("267"); break;
                case 5: tmp = Localization.GetAppLocalString("268"); break;
                case 6: tmp = Localization.GetAppLocalString("269"); break;
                case 7: tmp = Localization.GetAppLocalString("270"); break;
                case 8: tmp = Localization.GetAppLocalString("271"); break;
                case 9: tmp = Localization.GetAppLocalString("272"); break;
                case 10: tmp = Localization.GetAppLocalString("273"); break;
                case 11: tmp = Localization.GetAppLocalString("274"); break;
                case 12: tmp = Localization.GetAppLocalString("275"); break;
                case 15: tmp = Localization.GetAppLocalString("415"); break;
                case 16: tmp = Localization.GetAppLocalString("416"); break;
                case 18: tmp = Localization.GetAppLocalString("417"); break;
                case 20: tmp = Localization.GetAppLocalString("276"); break;
                case 21: tmp = Localization.GetAppLocalString("277"); break;
                case 23: tmp = Localization.GetAppLocalString("278"); break;
                case 24: tmp = Localization.GetAppLocalString("279"); break;
                case 25: tmp = Localization.GetAppLocalString("280"); break;
                case 26: tmp = Localization.GetAppLocalString("281"); break;
                case 27: tmp = Localization.GetAppLocalString("282"); break;
                case 30: tmp = Localization.GetAppLocalString("283"); break;
                case 31: tmp = Localization.GetAppLocalString("284"); break;
                case 32: tmp = Localization.GetAppLocalString("418"); break;
                case 33: tmp = Localization.GetAppLocalString("419"); break;
                case 34: tmp = Localization.GetAppLocalString("420"); break;
                case 35: tmp = Localization.GetAppLocalString("421"); break;
                case 36: tmp = Localization.GetAppLocalString("285"); break;
                case 37: tmp = Localization.GetAppLocalString("286"); break;
                case 38: tmp = Localization.GetAppLocalString("287"); break;
                case 41: tmp = Localization.GetAppLocalString("288"); break;
                case 42: tmp = Localization.GetAppLocalString("422"); break;
                case 44: tmp = Localization.GetAppLocalString("423"); break;
                case 50: tmp = Localization.GetAppLocalString("289"); break;
                case 51: tmp = Localization.GetAppLocalString("290"); break;
                case 52: tmp = Localization.GetAppLocalString("291"); break;
                case 53: tmp = Localization.GetAppLocalString("292"); break;
                case 54: tmp = Localization.GetAppLocalString("293"); break;
                case 60: tmp = Localization.GetAppLocalString("424"); break;
                case 70: tmp = Localization.GetAppLocalString("425"); break;
                case 71: tmp = Localization.GetAppLocalString("426"); break;
                case 72: tmp = Localization.GetAppLocalString("427"); break;
                case 73: tmp = Localization.GetAppLocalString("428"); break;
                case 75: tmp = Localization.GetAppLocalString("429"); break;
                case 76: tmp = Localization.GetAppLocalString("430"); break;
                case 77: tmp = Localization.GetAppLocalString("431"); break;
                case 78: tmp = Localization.GetAppLocalString("432"); break;
                case 99: tmp = Localization.GetAppLocalString("433"); break;
                // All six indices fall through to the same key "455", whatever the per-case notes
                // say.
                case 200: // A3,A4
                case 201: // A5
                case 202: // A6, A7
                case 203: // A8 ... A11
                case 204: // A12-A15
                case 205: // A16
                    tmp = Localization.GetAppLocalString("455");
                    break;
                // -255 reuses key "263", the same text that -1001 produces in the methods above.
                case -255: tmp = Localization.GetAppLocalString("263"); break;
                default: tmp = Localization.GetAppLocalString("23"); break;
            }
            return tmp;
        }

        /// <summary>
        /// Indices 1 to 12 have texts. Zero, negatives and anything above 12 return an empty
        /// string.
        /// </summary>
        public static string GetTestErrorString(int errorIndex)
        {
            switch (errorIndex)
            {
                case 1: return Localization.GetAppLocalString("294");
                case 2: return Localization.GetAppLocalString("295");
                case 3: return Localization.GetAppLocalString("296");
                case 4: return Localization.GetAppLocalString("297");
                case 5: return Localization.GetAppLocalString("298");
                case 6: return Localization.GetAppLocalString("299");
                // Index 7 reuses key "282", which GetErrorString returns for index 27.
                case 7: return Localization.GetAppLocalString("282");
                case 8: return Localization.GetAppLocalString("300");
                case 9: return Localization.GetAppLocalString("301");
                case 10: return Localization.GetAppLocalString("302");
                case 11: return Localization.GetAppLocalString("303");
                case 12: return Localization.GetAppLocalString("304");
                default: return "";
            }
        }

        /// <summary>
        /// Each of the five predicates is a single equality test, so at most one of them is true
        /// for any value, and values such as 0 or 5 make all of them false.
        /// </summary>
        public static bool UnknownFunction(int value)
        {
            return (value == 2);
        }

        public static bool UnknownDatapoint(int value)
        {
            return (value == 1);
        }

        public static bool DataNotAvailable(int value)
        {
            return (value == 3);
        }

        public static bool OptimazationRunning(int value)
        {
            return (value == 4);
        }

        public static bool KombinationnotAllowed(int value)
        {
            return (value == 10);
        }
    }
}
