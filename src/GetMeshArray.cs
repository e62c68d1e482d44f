/*
 * Spawns copies of SpawnPref at positions from three sources, chosen by flags in GetCityMesh:
 * random vertices of a city mesh, fixed per-city position arrays, or the transforms in a
 * PointContainer. The flags are checked independently, so one call can run several sources.
 * SpawnLocation is moved to each position before instantiation. Every copy goes into GiftList,
 * which ResetGiftList destroys and empties.
 */
using System.Collections.Generic;

using UnityEngine;

public class GetMeshArray : MonoBehaviour
{

    [Header("Mesh Data Store")]
    public MeshFilter MeshFilterCity1;
    public MeshRenderer MeshRendererCity1;
    public GameObject SpawnPref;
    public GameObject SpawnLocation;

    public bool IsDataGenerated;
    public bool UseRandomSpawn;
    public bool UseCurrentCitySpawn;

                
    /// <summary>
    /// This is filled only on the first random-spawn pass of GetCityMesh. CheckPositionTest and
    /// RandomSpawnGift index it, so that pass must come first.
    /// </summary>
    private Vector3[] City1Vertices;
    private Vector2[] City1UVs;
    private int[] City1Triangles;

    private int rand;
    private Vector3 NewPos;
    private GameObject NewObject;

    [Header("Mesh Test")]
    public GameObject MeshTringelTest;
    public MeshFilter MeshFilterTest1;
    public MeshRenderer MeshRendererTest1;
    public Mesh MeshTest1;

    public PointContainer CPoints;
    public bool UseSingleCityArray = true;

    [Header("Defined Location")]
    public Vector3[] PosCity1;
    public Vector3[] PosCity2;
    public Vector3[] PosCity3;
    public Vector3[] PosCity4;

    [Header("Gift List")]
    public List<GameObject> GiftList;
    public int SpawnSize = 10;
    public bool DebugOn;

    
    void Start()
    {
        
    }
    /// <summary>
    /// Replaces MeshTringelTest's mesh with a single triangle at (0,0,0), (0,1,0) and (1,1,0), with
    /// matching UVs.
    /// </summary>
    private void CreatStartMesh()
    {
        MeshFilterTest1 = MeshTringelTest.AddComponent<MeshFilter>();
        MeshRendererTest1 = MeshTringelTest.AddComponent<MeshRenderer>();
        Mesh mesh = MeshFilterTest1.mesh;
        mesh.Clear();
        mesh.vertices = new Vector3[] {
      new Vector3 (0,0,0),
      new Vector3 (0,1,0),
      new Vector3 (1,1,0) };
        mesh.uv = new Vector2[] { new Vector2(0f, 0), new Vector2(0, 1), new Vector2(1, 1) };
        mesh.triangles = new int[] { 0, 1, 2 };
    }

    /// <summary>
    /// With UseRandomSpawn, the first call copies the city mesh's vertices and spawns. Later calls
    /// only move SpawnLocation to a random vertex, because IsDataGenerated stays true.
    /// </summary>
    public void GetCityMesh()
    {
        if (UseRandomSpawn)
        {
            if (IsDataGenerated == false)
            {
                if (!MeshFilterTest1)
                {
                    MeshFilterTest1 = MeshTringelTest.AddComponent<MeshFilter>();
                }
                if (!MeshRendererTest1)
                {
                    MeshRendererTest1 = MeshTringelTest.AddComponent<MeshRenderer>();
                }
                MeshTest1 = MeshFilterCity1.mesh;
                MeshFilterTest1.mesh = MeshTest1;
                City1Vertices = MeshTest1.vertices;

                IsDataGenerated = true;
                RandomSpawnGift();
            }
            else
            {
                CheckPositionTest();
            }
        }
        if (UseCurrentCitySpawn)
        {
            DefinedLocationSpawnGift();
        }
        if(UseSingleCityArray)
        {
            RandomSingleArraySpawnGift();
        }
    }
    private void CheckPositionTest()
    {
        rand = Random.Range(0, City1Vertices.Length);
        NewPos = City1Vertices[rand];
        // Only x and z are offset by MeshTringelTest's world position, so y keeps the vertex's own
        // mesh-space height.
        NewPos.x += MeshTringelTest.transform.position.x;
        NewPos.z += MeshTringelTest.transform.position.z;
        SpawnLocation.transform.position = NewPos;
    }

    public void RandomSpawnGift()
    {
        // The bound is inclusive, so SpawnSize 10 spawns 11 objects. Each pick is independent, so
        // a vertex can be used more than once.
        for (int i = 0; i <= SpawnSize; i++)
        {
            rand = Random.Range(0, City1Vertices.Length);
            NewPos = City1Vertices[rand];
            NewPos.x += MeshTringelTest.transform.position.x;
            NewPos.z += MeshTringelTest.transform.position.z;
            SpawnLocation.transform.position = NewPos;
            NewObject = Instantiate(SpawnPref, SpawnLocation.transform.position, Quaternion.identity);
            GiftList.Add(NewObject);
        }
    }
    public void RandomSingleArraySpawnGift()
    {
        // This clamps the public field itself. With 5 points and SpawnSize 10, SpawnSize becomes 4
        // and the inclusive loop spawns 5 objects. With no points it becomes -1 and nothing
        // spawns.
        if(SpawnSize >= CPoints.points.Count)
        {
            SpawnSize = CPoints.points.Count - 1;
        } 
        for (int i = 0; i <= SpawnSize; i++)
        {
            rand = Random.Range(0, CPoints.points.Count);
            NewPos = CPoints.points[rand].transform.position;
            SpawnLocation.transform.position = NewPos;
            NewObject = Instantiate(SpawnPref, SpawnLocation.transform.position, Quaternion.identity);
            GiftList.Add(NewObject);
        }
    }

    public void DefinedLocationSpawnGift()
    {
        // The city number comes from LevelClassUsable.instance.
        DefinedCitySpawn(LevelClassUsable.instance.CityNum);
       
    }
    public void DefinedCitySpawn(int city)
    {
        // Cities 4–7 reuse the arrays of cities 0–3. Any other number spawns nothing.
        switch (city)
        {
            case 0:
                SpawnBase(SpawnSize, PosCity1);
                break;
            case 1:
                SpawnBase(SpawnSize, PosCity2);
                break;
            case 2:
                SpawnBase(SpawnSize, PosCity3);
                break;
            case 3:
                SpawnBase(SpawnSize, PosCity4);
                break;
            case 4:
                SpawnBase(SpawnSize, PosCity1);
                break;
            case 5:
                SpawnBase(SpawnSize, PosCity2);
                break;
            case 6:
                SpawnBase(SpawnSize, PosCity3);
                break;
            case 7:
                SpawnBase(SpawnSize, PosCity4);
                break;

        }
    }

    /// <summary>
    /// Spawns exactly size objects. With UseRandomSpawn, each point is random and offset in x and z
    /// by MeshTringelTest's localPosition. Otherwise points are taken in order, so SpawnPoints must
    /// hold at least size entries.
    /// </summary>
    private void SpawnBase(int size, Vector3[] SpawnPoints)
    {
        for (int i = 0; i < size; i++)
        {
            if (UseRandomSpawn)
            {
                rand = Random.Range(0, SpawnPoints.Length);
                NewPos = SpawnPoints[rand];
                NewPos.x += MeshTringelTest.transform.localPosition.x;
                NewPos.z += MeshTringelTest.transform.localPosition.z;
                if (DebugOn)
                {
                    Debug.Log("Position = " + NewPos);
                }
            }
            else
            {
                NewPos = SpawnPoints[i];
            }
            SpawnLocation.transform.position = NewPos;
            NewObject = Instantiate(SpawnPref, SpawnLocation.transform.position, Quaternion.identity);
            GiftList.Add(NewObject);
        }
    }

    public void ResetGiftList()
    {
        // Each entry is destroyed before the list is cleared, so the next spawn pass starts from
        // an empty list.
        for (int i = 0; i < GiftList.Count; i++)
        {
            Destroy(GiftList[i]);
        }
        GiftList.Clear();
    }

}
