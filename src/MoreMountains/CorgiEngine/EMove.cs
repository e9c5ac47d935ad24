using MoreMountains.CorgiEngine;
using UnityEngine;

namespace MoreMountains.CorgiEngine
{
    public class EMove : MonoBehaviour
    {
        /// <summary>
        /// Unused by the shown code; Update and OnDrawGizmos are empty.
        /// </summary>
        public Vector3[] paths;
        private Vector3 originalPosition;
        /// <summary>
        /// Starts false and nothing shown sets it.
        /// </summary>
        public bool originalPositionSet = false;
        
        // Start is called before the first frame update
        void Start()
        {
            
        }

        // Update is called once per frame
        void Update()
        {
            
        }

        void OnDrawGizmos()
        {
            
        }
    }
}
