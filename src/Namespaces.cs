// Namespaces that files name in using lines only; a namespace needs a type to exist.
namespace Look { internal static class Namespace { } }
namespace prinotor.message { internal static class Namespace { } }
namespace PrinoTor.Obnonex.MJ.Data { internal static class Namespace { } }
namespace PrinoTor.UGUI.Components { internal static class Namespace { } }
namespace Game.Utility.Variable { internal static class Namespace { } }
namespace Game.Utility.Tool { internal static class Namespace { } }
namespace UGUI.Animation { internal static class Namespace { } }
