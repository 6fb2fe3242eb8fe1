// Stand-in for the cakeslice Outline Effect plug-in: the scripts only import its namespace.
using UnityEngine;

namespace cakeslice
{
    public class Outline : MonoBehaviour
    {
    }
}
