// Stand-in for the HighlightingSystem plug-in: the scripts only import its namespace.
using UnityEngine;

namespace HighlightingSystem
{
    public class Highlighter : MonoBehaviour
    {
    }
}
