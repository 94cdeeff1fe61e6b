/*
 * Formats enums as request text: a history request type becomes one character whose code equals
 * its value, and a function code becomes its decimal digits.
 */
using Zalrilia.Apis.Data.CommResponse;

namespace Zalrilia.Apis.CommBiz
{
    public static class EnumTypeToString
    {
        public static string GetStringQuoteHistoryRequestType(QuoteHistoryRequestType type)
        {
            return string.Empty + (char)type;
        }

        public static string GetStringAppFunctionCode(AppFunction type)
        {
            return string.Empty + (int)type;
        }
    }
}
