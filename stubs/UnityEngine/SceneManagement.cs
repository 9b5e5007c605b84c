// Stand-in for Unity's scene loading (UnityEngine.SceneManagement and AsyncOperation): scenes are not
// files here, the host lays each one out in code through SceneManager.layOut.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AsyncOperation
    {
        internal int scene;
        public bool allowSceneActivation = true;
        public bool isDone;
        public float progress;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        /// <summary>Set by the host: lays out the objects of the given build index, with their fields set.</summary>
        public static Action<int> layOut;
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static int active;

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = active };
        }

        /// <summary>Ends every object not kept by DontDestroyOnLoad, lays out the scene, then wakes it.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            foreach (GameObject g in GameObject.all.Where(g => g.transform.parent == null && !g.kept).ToArray())
            {
                Object.Destroy(g);
            }
            loads.Clear();
            active = sceneBuildIndex;
            Host.loading = true;
            try
            {
                layOut?.Invoke(sceneBuildIndex);
            }
            finally
            {
                Host.loading = false;
            }
            foreach (GameObject g in GameObject.all.Where(g => g.transform.parent == null).ToArray())
            {
                Host.Sync(g);
            }
        }

        /// <summary>Progress rises a frame at a time to 0.9; on the frame after, the scene loads and the operation is done.</summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            AsyncOperation op = new AsyncOperation { scene = sceneBuildIndex };
            loads.Add(op);
            return op;
        }

        internal static void StepLoads()
        {
            foreach (AsyncOperation op in loads.ToArray())
            {
                if (op.progress < 0.9f)
                {
                    op.progress = Math.Min(0.9f, op.progress + 0.3f);
                }
                else if (op.allowSceneActivation)
                {
                    op.progress = 1;
                    op.isDone = true;
                    LoadScene(op.scene);
                }
            }
        }
    }
}
