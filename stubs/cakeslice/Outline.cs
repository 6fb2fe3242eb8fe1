// Stand-in for the cakeslice Outline Effect plug-in: the Outline component, which keeps its colour index and erase setting (nothing is drawn).
using UnityEngine;

namespace cakeslice
{
    public class Outline : MonoBehaviour
    {
        public int color;              // index of the outline colour in the camera's outline effect (0..2)
        public bool eraseRenderer;
    }
}
