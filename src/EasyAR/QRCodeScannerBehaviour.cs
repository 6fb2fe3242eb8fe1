/*
 * Subclasses QRCodeScannerBaseBehaviour without adding any members.
 */
using UnityEngine;

namespace EasyAR
{
    public class QRCodeScannerBehaviour : QRCodeScannerBaseBehaviour
    {
    }
}
