using UnityEngine;

namespace UnitySampleAssets._2D
{
    public class Restarter : MonoBehaviour
    {
        // Reloads the level when it is triggered.
        void OnTriggerEnter2D(Collider2D other)
        {
            // The tag check is case-sensitive, so only objects tagged "Player" restart the level.
            if (other.tag == "Player")
                Application.LoadLevel(Application.loadedLevelName);
        }
    }
}
