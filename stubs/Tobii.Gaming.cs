// Stand-in for the Tobii eye tracker (Tobii.Gaming), a device that no registry serves:
// the host (the example, a test) sets HasGazeFocus on the GazeAware of the object looked at.
using UnityEngine;

namespace Tobii.Gaming
{
    public class GazeAware : MonoBehaviour
    {
        public bool HasGazeFocus { get; set; }
    }
}
