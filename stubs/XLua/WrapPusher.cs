// Stand-in for the xLua plug-in: the pushers for the DOTween enums that the wrap files call (xLua generates them into the app's XLua/Gen). No Lua state exists in this build, so they report that.
using System;

namespace XLua
{
    public partial class ObjectTranslator
    {
        public void PushDGTweeningCoreDOTweenAnimationType(IntPtr L, DG.Tweening.Core.DOTweenAnimationType val) { throw NoLua(); }
        public void PushDGTweeningCoreOnDisableBehaviour(IntPtr L, DG.Tweening.Core.OnDisableBehaviour val) { throw NoLua(); }
        public void PushDGTweeningCoreOnEnableBehaviour(IntPtr L, DG.Tweening.Core.OnEnableBehaviour val) { throw NoLua(); }
        public void PushDGTweeningCoreTargetType(IntPtr L, DG.Tweening.Core.TargetType val) { throw NoLua(); }
    }
}
