using System.Collections.Generic;
using UnityEngine;
using System;

[Serializable]
public class Part : MonoBehaviour
{

    /// <summary>
    /// This is the naming convention for snapability in a model.
    /// To define snapability in a part model, each child GameObject that
    /// needs to be given another part must have one of these names.  No child can
    /// have more that one of these names.
    /// Note, if you have trouble with the inspector showing a part as selected when you click
    /// somewhere in space such that it ends up selecting some other part (which is fine), and
    /// double clicking on the child to snap to it or spawn a part off of it, it probably because
    /// you're geometry doesn't include a collider.  The inspector looks for colliders under sub-children
    /// in order to locate itself.
    /// </summary>
    public const string SnapNames = "Default Front Back Up Down Left Right SnapPoint";

    /// <summary>
    /// Categories a part can be listed under.
    /// </summary>
    public enum PartCategories
    {
        Engines,
        Habitats,
        Logistics,
        Storage,
        Structural,
    }

    public PartInfo info;
	public PartCategories category;
    public PartModifiers mods;
    public EditorActions actionNames;
    public SupplyExchange exchange;
    /// <summary>
    /// Filled by BuildPartSnapPoints; stays empty until that is called, so Start spawns no gizmos
    /// before it.
    /// </summary>
    private List<PartSnap> partSnapPoints = new List<PartSnap>();
    public enum SnapPoints
    {
        Default,
        Front,
        Back,
        Up,
        Down,
        Left,
        Right
    }
    private bool preview = true;
    private List<PersonAction> actions;
    public Dictionary<SnapPoints, GameObject> connections = new Dictionary<SnapPoints, GameObject>();

    /// <summary>
    /// Returns the opposite side; Default maps to itself.
    /// </summary>
    [System.Obsolete("The SystemView ship editor will replace this")]
    public static SnapPoints GetSnapCompliment(SnapPoints pointIn)
    {
        switch (pointIn)
        {
            case SnapPoints.Front:
                return SnapPoints.Back;
            case SnapPoints.Back:
                return SnapPoints.Front;
            case SnapPoints.Up:
                return SnapPoints.Down;
            case SnapPoints.Down:
                return SnapPoints.Up;
            case SnapPoints.Left:
                return SnapPoints.Right;
            case SnapPoints.Right:
                return SnapPoints.Left;
            default:
                return SnapPoints.Default;
        }
    }

    /// <summary>
    /// Unknown names, including "Default" and "SnapPoint", map to Default.
    /// </summary>
    [System.Obsolete("The SystemView ship editor will replace this")]
    public static SnapPoints GetSnapEnum(string snapName)
    {
        switch (snapName)
        {
            case "Front":
                return SnapPoints.Front;
            case "Back":
                return SnapPoints.Back;
            case "Up":
                return SnapPoints.Up;
            case "Down":
                return SnapPoints.Down;
            case "Left":
                return SnapPoints.Left;
            case "Right":
                return SnapPoints.Right;
            default:
                return SnapPoints.Default;
        }
    }

    private void Awake()
    {
        // Parts survive scene loads, so they must be removed explicitly, as ConstructShip does.
        DontDestroyOnLoad(this.gameObject);
    }

    private Shader startingShader = null;
    private void Start()
    {
        // Remembers the mesh's shader before anything changes it, so it can be restored through
        // StartingShader.
        startingShader = CurrentShader;
        foreach (PartSnap ps in PartSnapPoints)
        {
            // One gizmo per snap point, parented to the snap transform so it follows the part.
            PartSnapGizmo g = (Instantiate(ResourcePrefabLoader.instance.PartSnapPrefab, ps.SnapTransform.position, ps.SnapTransform.rotation) as GameObject).GetComponent<PartSnapGizmo>();
            g.SnapPoint = ps;
            g.transform.parent = ps.SnapTransform;
        }
    }

    // Update is called once per frame
    private void Update()
    {

    }

    public void BuildPartSnapPoints()
    {
        foreach (Transform t in GetSubChildren(this.transform))
        {
            // Substring test on the space-separated SnapNames, so a child whose name is any
            // fragment of that string, such as "Up Down" or "ont", also counts. Each call adds
            // again without clearing, so calling twice duplicates snaps.
            if (SnapNames.Contains(t.name))
            {
                partSnapPoints.Add(new PartSnap(t));
            }
        }
    }

    /// <summary>
    /// Breaks both sides of every link this part has.
    /// </summary>
    public void Detatch()
    {
        foreach (PartSnap ps in partSnapPoints)
        {
            ps.Detatch();
        }
    }

    [System.Obsolete("The SystemView ship editor will replace this")]
    public Vector3 GetSnapPosition(SnapPoints snapIn)
    {
        if (transform.FindChild("model").FindChild(snapIn.ToString()) != null)
        {
            return transform.FindChild("model").FindChild(snapIn.ToString()).position;
        }
        return Vector3.zero;
    }

    /// <summary>
    /// Largest renderer extent length among all descendants, not a combined bound; 0 when no
    /// MeshRenderer exists.
    /// </summary>
    public float GetBounds()
    {
        float result = 0;
        foreach (Transform t in GetSubChildren(this.transform))
        {
            if (t.GetComponent<MeshRenderer>() != null)
            {
                if (result < t.GetComponent<MeshRenderer>().bounds.extents.magnitude)
                {
                    result = t.GetComponent<MeshRenderer>().bounds.extents.magnitude;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Depth-first list of every descendant, not including parent itself.
    /// </summary>
    private List<Transform> GetSubChildren(Transform parent)
    {
        List<Transform> list = new List<Transform>();
        foreach (Transform t in parent)
        {
            list.Add(t);
            list.AddRange(GetSubChildren(t));
        }
        return list;
    }

    public bool Preview
    {
        get { return preview; }
        set { preview = value; }
    }

    public Shader StartingShader
    {
        get { return startingShader; }
    }
    public Shader CurrentShader
    {
        // Requires a child at "model/Mesh" with a MeshRenderer. Reading material gives this
        // renderer its own material instance.
        get { return transform.FindChild("model/Mesh").GetComponent<MeshRenderer>().material.shader; }
        set { transform.FindChild("model/Mesh").GetComponent<MeshRenderer>().material.shader = value; }
    }

    /// <summary>
    /// True when the first thing under the cursor is this part or one of its children.
    /// </summary>
    public bool MousedOver
    {
        get
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            Physics.Raycast(ray.origin, ray.direction, out hit);
            if (hit.transform == null)
            {
                return false;
            }
            if (this.transform == hit.transform || hit.transform.IsChildOf(this.transform))
            {
                return true;
            }
            return false;
        }
    }

    public List<PersonAction> Actions
    {
        get 
        {
            // Built once on first access by creating each named type from the PersonAction
            // assembly; later changes to actionNames are not picked up.
            if (actions == null)
            {
                actions = new List<PersonAction>();
                foreach (string action in actionNames.actionNames)
                {
                    actions.Add(System.Activator.CreateInstance(typeof(PersonAction).Assembly.GetType(action)) as PersonAction);
                }
            }
            return actions;
        }
    }

    public List<PartSnap> PartSnapPoints
    {
        get
        {
            return partSnapPoints;
        }
    }

    /// <summary>
    /// True if at least one snap point has no partner.
    /// </summary>
    public bool Exposed
    {
        get
        {
            foreach (PartSnap ps in partSnapPoints)
            {
                if (ps.Exposed)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
