using UnityEngine;

namespace UnityStandardAssets.Characters.FirstPerson
{
    // The charge runs down by speed per second; when it is spent the light goes out.
    public class FlashlightManager : MonoBehaviour
    {
        public float speed;
        private float charge = 100f;

        void Update()
        {
            charge -= speed * Time.deltaTime;
            if (charge <= 0)
                gameObject.SetActive(false);
        }
    }
}
