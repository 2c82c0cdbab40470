// Stand-in for the Unity engine's Time, Debug, Application, Cursor, Input and Camera. The camera is
// orthographic: a world unit is 100 pixels, and the camera's position is the middle of a 1024 x 768
// screen.
using System;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        internal static int pendingLevel = -1;

        public static int loadedLevel { get; internal set; }

        /// <summary>
        /// The level's objects go at the end of the frame, and the builder registered for index makes
        /// the next level.
        /// </summary>
        public static void LoadLevel(int index)
        {
            pendingLevel = index;
        }
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    public static class Input
    {
        public static Vector3 mousePosition { get; internal set; }
    }

    public class Camera : Behaviour
    {
        const float pixelsPerUnit = 100f;
        const float middleX = 512f;
        const float middleY = 384f;

        /// <summary>
        /// The camera on the object tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get
            {
                GameObject found = EngineHost.objects.Find(o => o.tag == "MainCamera");
                return found == null ? null : found.GetComponent<Camera>();
            }
        }

        /// <summary>
        /// The screen point's z is the distance in front of the camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 camera = transform.position;
            return new Vector3(camera.x + (position.x - middleX) / pixelsPerUnit,
                               camera.y + (position.y - middleY) / pixelsPerUnit, camera.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 camera = transform.position;
            return new Vector3(middleX + (position.x - camera.x) * pixelsPerUnit,
                               middleY + (position.y - camera.y) * pixelsPerUnit, position.z - camera.z);
        }
    }
}
