// Stand-ins for plug-ins whose namespaces the scripts import but whose members they never call:
// each namespace holds one empty marker type, since C# knows a namespace only through its types.
namespace Facebook.Unity { public static class FacebookNamespace { } }
namespace m2d { public static class M2dNamespace { } }
namespace LoginRewardType { public static class LoginRewardTypeNamespace { } }
