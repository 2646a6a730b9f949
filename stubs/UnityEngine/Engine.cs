// A stand-in for the engine, not the engine: the frame that the host runs, and a fresh start.
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// One frame is 0.02 s of game time. FixedUpdate and contacts run only while time runs;
        /// the scene requests of the frame are applied at its end, and the new scene is started.
        /// </summary>
        public static void RunFrame()
        {
            Time.deltaTime = 0.02f * Time.timeScale;
            StartNew();
            if (Time.timeScale > 0)
            {
                Send("FixedUpdate");
                Contacts();
            }
            Send("Update");
            Input.EndFrame();
            SceneManager.ApplyRequests();
            StartNew();
        }

        /// <summary>
        /// Removes every object and scene and lets time run again.
        /// </summary>
        public static void Reset()
        {
            Object.live.Clear();
            SceneManager.loaded.Clear();
            SceneManager.requests.Clear();
            SceneManager.current = null;
            Time.timeScale = 1;
        }

        private static MonoBehaviour[] Behaviours()
        {
            return Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled).ToArray();
        }

        private static void StartNew()
        {
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
        }

        private static void Send(string message)
        {
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (!behaviour.gameObject.destroyed && behaviour.gameObject.activeSelf)
                    behaviour.Call(message);
            }
        }

        /// <summary>
        /// Each active object with a Rigidbody is told of each other active object whose collider
        /// box overlaps its own: a trigger by OnTriggerEnter, else by OnCollisionEnter.
        /// </summary>
        private static void Contacts()
        {
            foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>())
            {
                foreach (Collider other in Object.FindObjectsOfType<Collider>())
                {
                    if (body.gameObject.destroyed || other.gameObject.destroyed || !Overlap(body.transform, other.transform))
                        continue;
                    foreach (MonoBehaviour behaviour in body.GetComponents<MonoBehaviour>())
                    {
                        if (other.isTrigger)
                            behaviour.Call("OnTriggerEnter", other);
                        else
                            behaviour.Call("OnCollisionEnter", new Collision { gameObject = other.gameObject });
                    }
                }
            }
        }

        private static bool Overlap(Transform a, Transform b)
        {
            return System.Math.Abs(a.position.x - b.position.x) * 2 < a.localScale.x + b.localScale.x
                && System.Math.Abs(a.position.y - b.position.y) * 2 < a.localScale.y + b.localScale.y
                && System.Math.Abs(a.position.z - b.position.z) * 2 < a.localScale.z + b.localScale.z;
        }
    }
}
