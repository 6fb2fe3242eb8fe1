// Stand-in for the HighlightingSystem plug-in: the scripts only import its namespace; a Highlighter keeps its state.
using UnityEngine;

namespace HighlightingSystem
{
    public class Highlighter : MonoBehaviour
    {
    }
}
