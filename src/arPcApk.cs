// AR、PC、APK启动（launcher）的命名空间，ApkScene引用它
namespace arPcApk
{
}
