/*
 * Builds the display text for a numeric error code from localized strings plus the readable error
 * name from ErrorDecoding.GetErrorString. GetInfo is the only entry point and keeps no state. A
 * switch chooses two text keys for each code, and every branch except code 0 puts them into the
 * same three-line block, so that pair of keys is the only data that differs between codes. Codes
 * without their own pair fall to the default branch, which uses one shared key for both labeled
 * lines.
 */
namespace ServiceTool.Core
{
    class ErrorRepairSuggestion
    {
        /// <summary>
        /// Returns CRLF-separated lines; for code 9 the result is text 23, ": ", the decoded name
        /// of 9, then label 442 with text 467, then label 443 with text 468, each labeled line
        /// written as label, colon, space, text.
        /// </summary>
        public static string GetInfo(int errorNumber)
        {
            // Set by every branch including default, which satisfies C# definite assignment for
            // the return.
            string Info;

            // Matching is on the exact integer, so neighbours such as 12 or 26 have no branch of
            // their own and reach default.
            switch (errorNumber)
            {
                case 0: //NoError
                    // Code 0 gets only this one string, without the decoded error name or the two
                    // labeled lines that every other code gets.
                    Info = Localization.GetAppLocalString("238");
                    break;


                case 3:  //CommunicationError:
                    // The layout shared by all non-zero branches: a heading with the decoded name,
                    // then one line under label 442 and one under label 443; only the two text
                    // keys after those labels change from case to case.
                    Info = Localization.GetAppLocalString("23") + ": " + ErrorDecoding.GetErrorString(errorNumber) + "\r\n" +
                                    Localization.GetAppLocalString("442") + ": " + Localization.GetAppLocalString("460") + "\r\n" +
                                    Localization.GetAppLocalString("443") + ": " + Localization.GetAppLocalString("461");
                    break;

                case 4: //ProtocolError:
                    // Text key 463 on the last line is shared with code 5, so editing that string
                    // changes both messages.
                    Info = Localization.GetAppLocalString("23") + ": " + ErrorDecoding.GetErrorString(errorNumber) + "\r\n" +
                                    Localization.GetAppLocalString("442") + ": " + Localization.GetAppLocalString("462") + "\r\n" +
                                    Localization.GetAppLocalString("443") + ": " + Localization.GetAppLocalString("463");
                    break;

                case 5: //InternalError:
                    Info = Localization.GetAppLocalString("23") + ": " + ErrorDecoding.GetErrorString(errorNumber) + "\r\n" +
                                    Localization.GetAppLocalString("442") + ": " + Localization.GetAppLocalString("464") + "\r\n" +
                                    Localization.GetAppLocalString("443") + ": " + Localization.GetAppLocalString("463");
                    break;

                case 7: //CommandCanceled:
                    Info = Localization.GetAppLocalString("23") + ": " + ErrorDecoding.GetErrorString(errorNumber) + "\r\n" +
                                    Localization.GetAppLocalString("442") + ": " + Localization.GetAppLocalString("465") + "\r\n" +
                                    Localization.GetAppLocalString("443") + ": " + Localization.GetAppLocalString("466");
                    break;

                case 9: //BusIsBusy:
                    Info = Localization.GetAppLocalString("23") + ": " + ErrorDecoding.GetErrorString(errorNumber) + "\r\n" +
                                    Localization.GetAppLocalString("442") + ": " + Localization.GetAppLocalString("467") + "\r\n" +
                                    Localization.GetAppLocalString("443") + ": " + Localization.GetAppLocalString("468");
                    break;

                case 10: //NoSelectedPorts:
                    Info = Localization.GetAppLocalString("23") + ": " + ErrorDecoding.GetErrorString(errorNumber) + "\r\n" +
                                    Localization.GetAppLocalString("442") + ": " + Localization.GetAppLocalString("469") + "\r\n" +
                                    Localization.GetAppLocalString("443") + ": " + Localization.GetAppLocalString("470");
                    break;

                case 11: //PortCursedWithNoName:
                    Info = Localization.GetAppLocalString("23") + ": " + ErrorDecoding.GetErrorString(errorNumber) + "\r\n" +
                                    Localization.GetAppLocalString("442") + ": " + Localization.GetAppLocalString("471") + "\r\n" +
                                    Localization.GetAppLocalString("443") + ": " + Localization.GetAppLocalString("472");
                    break;


                case 20: //IncorrectDataLength:
                    Info = Localization.GetAppLocalString("23") + ": " + ErrorDecoding.GetErrorString(errorNumber) + "\r\n" +
                                    Localization.GetAppLocalString("442") + ": " + Localization.GetAppLocalString("473") + "\r\n" +
                                    Localization.GetAppLocalString("443") + ": " + Localization.GetAppLocalString("474");
                    // Code 20 is the only case with two suggestion pairs: the first block is kept
                    // in s, then a blank line (two CRLFs) and the pair 475/476 are appended,
                    // giving six lines with the empty one.
                    string s = Info;
                    Info = s + "\r\n\r\n" + Localization.GetAppLocalString("442") + ": " + Localization.GetAppLocalString("475") + "\r\n" +
                                    Localization.GetAppLocalString("443") + ": " + Localization.GetAppLocalString("476");
                    break;

                case 21: //IncorrectAddress:
                    // Key 478 on the last line is also used by codes 23, 38 and 51.
                    Info = Localization.GetAppLocalString("23") + ": " + ErrorDecoding.GetErrorString(errorNumber) + "\r\n" +
                                    Localization.GetAppLocalString("442") + ": " + Localization.GetAppLocalString("477") + "\r\n" +
                                    Localization.GetAppLocalString("443") + ": " + Localization.GetAppLocalString("478");
                    break;

                case 23: //DataLengthExceedsMax:
                    Info = Localization.GetAppLocalString("23") + ": " + ErrorDecoding.GetErrorString(errorNumber) + "\r\n" +
                                    Localization.GetAppLocalString("442") + ": " + Localization.GetAppLocalString("479") + "\r\n" +
                                    Localization.GetAppLocalString("443") + ": " + Localization.GetAppLocalString("478");
                    break;

                case 25: //StackCorrupted:
                    Info = Localization.GetAppLocalString("23") + ": " + ErrorDecoding.GetErrorString(errorNumber) + "\r\n" +
                                    Localization.GetAppLocalString("442") + ": " + Localization.GetAppLocalString("480") + "\r\n" +
                                    Localization.GetAppLocalString("443") + ": " + Localization.GetAppLocalString("481");
                    break;

                case 30: //Wait:
                    Info = Localization.GetAppLocalString("23") + ": " + ErrorDecoding.GetErrorString(errorNumber) + "\r\n" +
                                    Localization.GetAppLocalString("442") + ": " + Localization.GetAppLocalString("482") + "\r\n" +
                                    Localization.GetAppLocalString("443") + ": " + Localization.GetAppLocalString("483");
                    break;

                case 31: //Overload:
                    Info = Localization.GetAppLocalString("23") + ": " + ErrorDecoding.GetErrorString(errorNumber) + "\r\n" +
                                    Localization.GetAppLocalString("442") + ": " + Localization.GetAppLocalString("484") + "\r\n" +
                                    Localization.GetAppLocalString("443") + ": " + Localization.GetAppLocalString("485");
                    break;

                case 36: //wrong calib control information
                    Info = Localization.GetAppLocalString("23") + ": " + ErrorDecoding.GetErrorString(errorNumber) + "\r\n" +
                                    Localization.GetAppLocalString("442") + ": " + Localization.GetAppLocalString("486") + "\r\n" +
                                    Localization.GetAppLocalString("443") + ": " + Localization.GetAppLocalString("487");
                    break;

                case 38: //drive is in error mode
                    // Same pair 479/478 as code 23, so these two messages differ only in the
                    // decoded name on the first line.
                    Info = Localization.GetAppLocalString("23") + ": " + ErrorDecoding.GetErrorString(errorNumber) + "\r\n" +
                                    Localization.GetAppLocalString("442") + ": " + Localization.GetAppLocalString("479") + "\r\n" +
                                    Localization.GetAppLocalString("443") + ": " + Localization.GetAppLocalString("478");
                    break;

                case 50: //BadCommandSequenceIndex:
                    Info = Localization.GetAppLocalString("23") + ": " + ErrorDecoding.GetErrorString(errorNumber) + "\r\n" +
                                    Localization.GetAppLocalString("442") + ": " + Localization.GetAppLocalString("488") + "\r\n" +
                                    Localization.GetAppLocalString("443") + ": " + Localization.GetAppLocalString("489");
                    break;

                case 51: //WrongBitCombination:
                    Info = Localization.GetAppLocalString("23") + ": " + ErrorDecoding.GetErrorString(errorNumber) + "\r\n" +
                                    Localization.GetAppLocalString("442") + ": " + Localization.GetAppLocalString("490") + "\r\n" +
                                    Localization.GetAppLocalString("443") + ": " + Localization.GetAppLocalString("478");
                    break;

                case 52: //WrongAttributeSize:
                    Info = Localization.GetAppLocalString("23") + ": " + ErrorDecoding.GetErrorString(errorNumber) + "\r\n" +
                                    Localization.GetAppLocalString("442") + ": " + Localization.GetAppLocalString("491") + "\r\n" +
                                    Localization.GetAppLocalString("443") + ": " + Localization.GetAppLocalString("492");
                    break;

                case 53: //IncorrectSystemCode:
                    Info = Localization.GetAppLocalString("23") + ": " + ErrorDecoding.GetErrorString(errorNumber) + "\r\n" +
                                    Localization.GetAppLocalString("442") + ": " + Localization.GetAppLocalString("493") + "\r\n" +
                                    Localization.GetAppLocalString("443") + ": " + Localization.GetAppLocalString("494");
                    break;

                case 54: //SinkNoMore:
                    Info = Localization.GetAppLocalString("23") + ": " + ErrorDecoding.GetErrorString(errorNumber) + "\r\n" +
                                    Localization.GetAppLocalString("442") + ": " + Localization.GetAppLocalString("495") + "\r\n" +
                                    Localization.GetAppLocalString("443") + ": " + Localization.GetAppLocalString("496");
                    break;

                // Codes 200 through 205 use key 497 for both labeled lines, which is the same text
                // as the default branch; only the decoded name on the first line varies.
                case 200:
                case 201:
                case 202:
                case 203:
                case 204:
                case 205:

                    Info = Localization.GetAppLocalString("23") + ": " + ErrorDecoding.GetErrorString(errorNumber) + "\r\n" +
                                    Localization.GetAppLocalString("442") + ": " + Localization.GetAppLocalString("497") + "\r\n" +
                                    Localization.GetAppLocalString("443") + ": " + Localization.GetAppLocalString("497");
                    break;


                // These labels give the same output as default. Any code not matched above, such
                // as 12 or a negative number, also lands here and still gets the three-line block
                // with key 497 on both labeled lines.
                case 1: //UnknownCommand:
                case 2: //UnknownGroup:
                case 6: //UnknownError:
                case 8: //BadChecksum:
                case 22: //DataMissing:
                case 24: //IncorrectCrcSignature:
                case 37:
                default:
                    Info = Localization.GetAppLocalString("23") + ": " + ErrorDecoding.GetErrorString(errorNumber) + "\r\n" +
                                    Localization.GetAppLocalString("442") + ": " + Localization.GetAppLocalString("497") + "\r\n" +
                                    Localization.GetAppLocalString("443") + ": " + Localization.GetAppLocalString("497");
                    break;
            }
            // The text ends without a trailing line break in every branch.
            return Info;
        }
    }
}
