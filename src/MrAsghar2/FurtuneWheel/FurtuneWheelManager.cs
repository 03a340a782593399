using UnityEngine;

namespace MrAsghar2.FurtuneWheel
{
    /// <summary>
    /// The fortune wheel; the video offer holds it for the extra spin.
    /// </summary>
    public class FurtuneWheelManager : MonoBehaviour
    {
    }
}
