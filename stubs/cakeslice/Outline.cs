// Stand-in for the cakeslice Outline Effect plug-in: the Outline component, which keeps its colour index and erase setting (nothing is drawn).
using UnityEngine;

namespace cakeslice
{
    public class Outline : MonoBehaviour
    {
    }
}
