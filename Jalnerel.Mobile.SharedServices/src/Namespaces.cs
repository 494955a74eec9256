// Namespaces the services import that define nothing: declared here so the using lines resolve.
namespace Contracts.Shared.Models { }
namespace Jalnerel.Data.Utilities { }
namespace Jalnerel.Data.Utilities.Extensions { }
namespace Jalnerel.Helpers.Logger { }
namespace Jalnerel.Mobile.SharedServices.Interface { }
namespace Jalnerel.Mobile.SharedServices.Models.OperationModels { }
namespace Jalnerel.Mobile.SharedServices.Events { }
namespace Jalnerel.Mobile.SharedServices.Localization { }
