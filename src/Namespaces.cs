// Namespaces that files name only in using lines; nothing is used from them.
namespace App { }
namespace MyScriptableObject { }
namespace RMC.EventTrigger { }
namespace RMC.PerformOrder { }
namespace RMC_Product { }
namespace Tapjoy { }
