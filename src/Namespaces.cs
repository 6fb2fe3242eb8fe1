// 只被 using 的命名空间
namespace WxlLibs { }
namespace WxlFrame { }
namespace WxlIOHelper { }
namespace WxlUnityUtil { }
namespace WxlButtonAnimator { }
namespace WXLLibs.Package.MonoPackage { }
namespace Whales.Game.Systems { }
