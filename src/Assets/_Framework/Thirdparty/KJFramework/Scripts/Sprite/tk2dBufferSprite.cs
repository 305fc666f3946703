/*
 * A 2D Toolkit sprite component that draws a whole list of particles as one mesh. Render sizes the
 * buffers to the particle count, and SubBuild writes four vertices and six indices per particle
 * before the arrays are uploaded. The base build and update hooks are overridden with empty
 * bodies, so mesh content comes only from Render. Awake creates the mesh and sets the renderer's
 * sorting layer; OnDestroy destroys the mesh.
 */
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("2D Toolkit/Sprite/tk2dBufferSprite")]
[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(MeshFilter))]
public class tk2dBufferSprite : tk2dBaseSprite {
    private Mesh mesh;
    private Vector3[] meshVertices;
    private Vector3[] meshNormals;
    private Vector4[] meshTangents;
    private Color32[] meshColors;

    private const float Rad2Eul = -Mathf.Rad2Deg;

    private tk2dSpriteDefinition sprite;

    private Vector3[] finalMeshVertices;
    private Vector3[] finalMeshNormals;
    private Vector4[] finalMeshTangents;
    private Color32[] finalMeshColors;
    private Vector2[] finalMeshUVs;
    private int[] finalMeshIndicies;
    private int numOfSprites = 100;
    private Color32 c32;

    private Vector3 spritePos;
    private int iterSub;
    private int newIndex;

    private Quaternion rotator;
    private Vector3 positionOffset;

    private float sizeFactor;
    private float xAdder;
    private float yAdder;
    private float zAdder;
    private bool mustRotate;

    private int currentDrawIndex;
    /// <summary>
    /// Buffers are reallocated only when this differs from the new vertex count.
    /// </summary>
    private int previousVertexCount = 0;

    private void Awake() {
        base.Awake();
        
        // Create mesh, independently to everything else
        mesh = new Mesh();
        mesh.hideFlags = HideFlags.DontSave;
        GetComponent<MeshFilter>().mesh = mesh;

        GetComponent<Renderer>().sortingLayerName = "Effects";

        // cache collection inst
        if (Collection) {
            // Clamps an out-of-range sprite id to the first sprite before Build.
            if (_spriteId < 0 || _spriteId >= Collection.Count)
                _spriteId = 0;

            Build();
        }

        c32 = new Color32();
    }

    protected void OnDestroy() {
        if (mesh) {
            Destroy(mesh);
        }
        if (meshColliderMesh) {
            Destroy(meshColliderMesh);
        }

    }

    /// <summary>
    /// Scales the particle's four corners by its scale in x and y, adds its position, and writes
    /// color and UV into slots drawIndex×4 to +3. It writes indices into drawIndex×6 to +5, offset
    /// by drawIndex×4. The third particle fills vertices 8–11 and indices 12–17, each raised by 8.
    /// </summary>
    private void SubBuild(KJ2dParticle particle) {
        positionOffset = particle.CalibratedPosition;
        c32 = particle.color;

        sprite = particle.spriteDefinition;
        sizeFactor = particle.scale;

        xAdder = positionOffset.x;
        yAdder = positionOffset.y;
        zAdder = positionOffset.z;

        // All six steps write an index, and only the first four also write a vertex.
        for (iterSub = 0; iterSub < 6; iterSub++) {
            if (iterSub < 4) {
                spritePos = particle.spritePositions[iterSub];
                spritePos.x = spritePos.x * sizeFactor + xAdder;
                spritePos.y = spritePos.y * sizeFactor + yAdder;
                spritePos.z = spritePos.z + zAdder;

                meshVertices[iterSub] = spritePos;

                meshColors[iterSub] = c32;

                newIndex = (currentDrawIndex * 4) + iterSub;
                this.finalMeshVertices[newIndex] = meshVertices[iterSub];
                this.finalMeshColors[newIndex] = meshColors[iterSub];
                this.finalMeshUVs[newIndex] = sprite.uvs[iterSub];

            }
            newIndex = (currentDrawIndex * 6) + iterSub;
            this.finalMeshIndicies[newIndex] = (currentDrawIndex * 4) + sprite.indices[iterSub];

        }

        currentDrawIndex++;
    }

    public tk2dSpriteDefinition GetSpriteFor(int spriteId) {
        return collectionInst.spriteDefinitions[spriteId];
    }

    public void ChangeNumOfSprites() {
    }

    public void Render(List<KJParticle> renderList) {
        numOfSprites = renderList.Count;

        int newVertexCount = numOfSprites * 4;

        meshVertices = new Vector3[4];
        meshColors = new Color32[4];

        int newVertexLength = numOfSprites * 6;
        // Clearing the mesh when the size changes keeps the old triangles from pointing past a
        // shorter vertex array.
        if (this.previousVertexCount != newVertexCount) {
            this.finalMeshVertices = new Vector3[newVertexCount];
            this.finalMeshColors = new Color32[newVertexCount];
            this.finalMeshUVs = new Vector2[newVertexCount];
            this.finalMeshIndicies = new int[newVertexLength];

            this.finalMeshNormals = new Vector3[0];
            this.finalMeshTangents = new Vector4[0];
            this.previousVertexCount = newVertexCount;

            this.mesh.Clear();
        }

        currentDrawIndex = 0;
        // Every list entry must be a KJ2dParticle, or the cast throws.
        renderList.ForEach((p) => {
            SubBuild((KJ2dParticle)p);
        });
        
        // Recreates the mesh if it has been destroyed since Awake.
        if (mesh == null) {
            mesh = new Mesh();
            mesh.hideFlags = HideFlags.DontSave;
            GetComponent<MeshFilter>().mesh = mesh;
        }

        // Vertices are set before triangles, so the new indices match the new vertex count.
        mesh.vertices = this.finalMeshVertices;
        mesh.normals = this.finalMeshNormals;
        mesh.tangents = this.finalMeshTangents;
        mesh.colors32 = this.finalMeshColors;
        mesh.uv = this.finalMeshUVs;
        mesh.triangles = this.finalMeshIndicies;
    }

    public override void Build() {

    }

    protected override void UpdateGeometry() {

    }

    protected override void UpdateColors() {

    }

    protected override void UpdateVertices() {

    }

    protected override void UpdateMaterial() {
        // Compares sharedMaterial so that the material is assigned only when the sprite's material
        // differs.
        if (GetComponent<Renderer>().sharedMaterial != collectionInst.spriteDefinitions[spriteId].materialInst) {
            GetComponent<Renderer>().material = collectionInst.spriteDefinitions[spriteId].materialInst;
        }
    }

    protected override int  GetCurrentVertexCount() {
        if (meshVertices == null)
            return 0;

        return meshVertices.Length;
    }


    override public void ForceBuild() {
        base.ForceBuild();
        // Reattaches this component's mesh to the filter after the base rebuild.
        GetComponent<MeshFilter>().mesh = mesh;
    }
}
