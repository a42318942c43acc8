// Stand-ins for namespaces that the scripts import without using a type: across assemblies a
// namespace exists only through a type, so each holds one internal placeholder.
namespace Cinemachine { internal static class NamespacePlaceholder { } }
namespace UnityEngine.Serialization { internal static class NamespacePlaceholder { } }
namespace UnityEngine.Tilemaps { internal static class NamespacePlaceholder { } }
