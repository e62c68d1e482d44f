// Stand-in for the Unity engine (UnityEngine, UnityEngine.Rendering): Camera, renderers, meshes, materials, textures, sprites and Gizmos, holding their values.

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode
    {
        Off,
        On
    }
}

namespace UnityEngine
{
    public enum CameraClearFlags
    {
        Skybox = 1,
        SolidColor = 2
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public Color backgroundColor;
        public Matrix4x4 projectionMatrix = Matrix4x4.identity;

        /// <summary>The first active, enabled camera tagged "MainCamera", else null.</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera camera in FindObjectsOfType<Camera>())
                {
                    if (camera.enabled && camera.gameObject.activeInHierarchy && camera.CompareTag("MainCamera"))
                    {
                        return camera;
                    }
                }
                return null;
            }
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;

        /// <summary>
        /// Reading material gives the shared material itself, so changing it changes every renderer
        /// that shares it, whereas Unity hands out a per-renderer copy.
        /// </summary>
        public Material material
        {
            get { return sharedMaterial; }
            set { sharedMaterial = value; }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class MeshFilter : Component
    {
        [SerializeField] private Mesh m_Mesh;

        /// <summary>A filter without a mesh gets a new empty one when read.</summary>
        public Mesh mesh
        {
            get
            {
                if (m_Mesh == null)
                {
                    m_Mesh = new Mesh();
                }
                return m_Mesh;
            }
            set { m_Mesh = value; }
        }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public int[] triangles = new int[0];
        public Vector2[] uv = new Vector2[0];

        public void Clear()
        {
            vertices = new Vector3[0];
            triangles = new int[0];
            uv = new Vector2[0];
        }
    }

    public class Material : Object
    {
        public Color color = new Color(1f, 1f, 1f, 1f);
        public Texture mainTexture;
    }

    public class Texture : Object
    {
        public int width;
        public int height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Sprite : Object
    {
        /// <summary>
        /// The texture, rect and pivot are ignored and the sprite holds none of them, unlike Unity.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite();
        }
    }

    /// <summary>Holds the values set; draws nothing.</summary>
    public static class Gizmos
    {
        public static Color color = new Color(1f, 1f, 1f, 1f);
        public static Matrix4x4 matrix = Matrix4x4.identity;

        public static void DrawCube(Vector3 center, Vector3 size)
        {
        }
    }
}
