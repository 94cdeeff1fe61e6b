// Namespaces the main window imports that hold no type of their own.
namespace Zalrilia.Apis.Configuration
{
}

namespace Zalrilia.Apis.DataOperate
{
}

namespace Zalrilia.Apis.ExportQuote.ContractForward
{
}

namespace Zalrilia.Apis.QuoteData
{
}

namespace Zalrilia.Apis.QuoteListMenu
{
}

namespace Zalrilia.Apis.Windows.Operate
{
}
