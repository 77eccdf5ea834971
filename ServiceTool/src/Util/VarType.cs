/*
 * Enumerates data types for variables; BOOLEAN is 0 and each later member counts up by one, so
 * UNSIGNED24 is 10.
 */
namespace ServiceTool.Util
{
    public class VarType
    {
        public enum VariableType
        {
            BOOLEAN = 0x00,
            UNSIGNED8,
            SIGNED8,
            UNSIGNED16,
            SIGNED16,
            UNSIGNED32,
            SIGNED32,
            STRING,
            SIGNED64,
            SIGNED96,
            UNSIGNED24
        };
    }                
}
