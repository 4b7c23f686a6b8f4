using UnityEngine;

namespace OwnBuilt.UI
{
    /// <summary>The tip text an album part shows on hover, with its enter and exit times.</summary>
    public class AlbumHorverTips : MonoBehaviour
    {
        public string Tips;
        public float Entertime;
        public float Exittime;
    }
}
