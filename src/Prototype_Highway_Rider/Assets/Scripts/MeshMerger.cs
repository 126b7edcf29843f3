/*
 * Merges several meshes into one skinned mesh on this object at Start, using the given filters or,
 * if none are set, every MeshFilter below it. Each source transform becomes a bone with an
 * identity bind pose and full weight on its vertices, so every part is still placed and moved by
 * its own transform. Source renderers are hidden, and the merged one takes the given material or
 * the first one found.
 */
using UnityEngine;

public class MeshMerger : MonoBehaviour {
	
	public MeshFilter[] meshFilters;
	public Material material;
	void Start(){
		if(meshFilters.Length == 0) {
			Component[] filters = GetComponentsInChildren(typeof(MeshFilter));
			meshFilters = new MeshFilter[filters.Length];
			int i = 0;
			foreach (Component filter in filters) {
				meshFilters[i++] = (MeshFilter)filter;
			}
		}
		int VertexCount = 0;
		int NormalCount = 0;
		int TriangleCount = 0;
		int UVCount = 0;
		
		foreach(MeshFilter filter in meshFilters){
			VertexCount += filter.mesh.vertices.Length;
			NormalCount += filter.mesh.normals.Length;
			TriangleCount += filter.mesh.triangles.Length;
			UVCount += filter.mesh.uv.Length;
			if(material == null)
				material = filter.gameObject.renderer.material;
		}
		
		Vector3[] Verticies = new Vector3[VertexCount];
		Vector3[] Normals = new Vector3[NormalCount];
		Transform[] bones = new Transform[meshFilters.Length];
		Matrix4x4[] bindPoses = new Matrix4x4[meshFilters.Length];
		BoneWeight[] weights = new BoneWeight[VertexCount];
		int[] Triangles = new int[TriangleCount];
		Vector2[] UVs = new Vector2[UVCount];
		
		int VertexIndex = 0;
		int NormalIndex = 0;
		int TriangleIndex = 0;
		int UVIndex = 0;
		int meshIndex = 0;
		
		foreach(MeshFilter filter in meshFilters){
			// Indices are offset by the vertices already copied; e.g. if the first mesh has 24
			// vertices, the second mesh's index 0 becomes 24. Triangles are copied before this
			// mesh's vertices advance VertexIndex.
			foreach(int i in filter.mesh.triangles){
				Triangles[TriangleIndex++] = i + VertexIndex;
			}
			bones[meshIndex] = filter.transform;
			// With an identity bind pose and the part's transform as bone, each vertex is placed
			// by that part's own matrix.
			bindPoses[meshIndex]=Matrix4x4.identity;
			
			foreach(Vector3 v in filter.mesh.vertices){
				weights[VertexIndex].weight0 = 1.0f;
				weights[VertexIndex].boneIndex0 = meshIndex;
				Verticies[VertexIndex++] = v;
			}
			
			foreach(Vector3 v in filter.mesh.normals){
				Normals[NormalIndex++] = v;
			}
			
			foreach(Vector2 v in filter.mesh.uv){
				UVs[UVIndex++] = v;
			}
			
			meshIndex++;
			Renderer currentRenderer = filter.gameObject.GetComponent(typeof(MeshRenderer)) as MeshRenderer;
			if(currentRenderer){
				currentRenderer.enabled = false;
			}
		}
		
		Mesh mesh = new Mesh();
		mesh.name = gameObject.name;
		mesh.vertices = Verticies;
		mesh.normals = Normals;
		mesh.boneWeights = weights;
		mesh.uv = UVs;
		mesh.triangles = Triangles;
		mesh.bindposes = bindPoses;

		SkinnedMeshRenderer meshRenderer = gameObject.AddComponent(typeof(SkinnedMeshRenderer)) as SkinnedMeshRenderer;
		meshRenderer.sharedMesh = mesh;
		meshRenderer.bones = bones;
		renderer.material = material;
	}
}
