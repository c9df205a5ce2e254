/*
 * Merges several skinned meshes into one skinned mesh on this object. Start first sums the sizes
 * of all SMRs and copies their bones, bone weights and bind poses into combined arrays, shifting
 * each weight's bone indices. It then calls Combine, which joins triangles, vertices, normals and
 * UVs in the same renderer order. Combine disables each source renderer, builds the new Mesh and
 * adds a SkinnedMeshRenderer that draws it with material. Combine depends on the arrays and bones
 * that Start fills.
 */
using UnityEngine;

[System.Serializable]
public class SkinnedMeshCombine : MonoBehaviour {
	
	private int vertCount;
	private int normCount;
	private int triCount;
	private int uvCount;
	private int boneCount;
	private int bpCount;
	private int bwCount;

	/// <summary>
	/// Source renderers, set in the Inspector; their order decides where each one's data sits in
	/// the merged arrays.
	/// </summary>
	public SkinnedMeshRenderer[] SMRs;
	public Material material;
	
	private Transform[] bones;
	private Matrix4x4[] bindPoses;
	private BoneWeight[] weights;
	private Vector3[] verts;
	private Vector3[] norms;
	private int[] tris;
	private Vector2[] uvs;
	private int vertOffset = 0;
	private int normOffset = 0;
	private int triOffset = 0;
	private int uvOffset = 0;
	private int meshOffset = 0;
	private SkinnedMeshRenderer smr;
	
	private SkinnedMeshRenderer newSMR;
	
	private int[] splitPoint;
	private int boneSplit = 0;

	
	private int bNum = 0;
		
	private int[] bCount;
	
	public virtual void Start () {
		foreach (SkinnedMeshRenderer i in SMRs){
			vertCount += i.sharedMesh.vertices.Length;
			normCount += i.sharedMesh.normals.Length;
			triCount += i.sharedMesh.triangles.Length;
			uvCount += i.sharedMesh.uv.Length;
			boneCount += i.bones.Length;
			bpCount += i.sharedMesh.bindposes.Length;
			bwCount += i.sharedMesh.boneWeights.Length;
			bNum++;
		}
		
		// Three write cursors, one each for the bones, bone weights and bind poses arrays.
		bCount = new int[3];
		
		bones = new Transform[boneCount];
		weights = new BoneWeight[bwCount];
		bindPoses = new Matrix4x4[bpCount];
		
		foreach(SkinnedMeshRenderer i in SMRs)
		{
			for(var a = 0; a < i.bones.Length; a++)
			{
				bones[bCount[0]] = i.bones[a];
				bCount[0] += 1;
			}
			for(var b = 0; b < i.sharedMesh.boneWeights.Length; b++)
			{
				weights[bCount[1]] = i.sharedMesh.boneWeights[b];
				// boneSplit is the number of bones in earlier renderers, so indices point into the
				// merged bones array. Example: if the first has 20 bones, the second's index 3
				// becomes 23.
				weights[bCount[1]].boneIndex0 += boneSplit;
				weights[bCount[1]].boneIndex1 += boneSplit;
				weights[bCount[1]].boneIndex2 += boneSplit;
				weights[bCount[1]].boneIndex3 += boneSplit;
				// weight0 is set to 1 while the other three weights keep their copied values.
				weights[bCount[1]].weight0 = 1;
				bCount[1] += 1;
			}
			for(var c = 0; c < i.sharedMesh.bindposes.Length; c++)
			{
				bindPoses[bCount[2]] = i.sharedMesh.bindposes[c];
				bCount[2] += 1;
			}
			// Increased only after this renderer's weights are shifted, so each renderer uses the
			// total of the ones before it.
			boneSplit += i.bones.Length;
			Debug.Log("BoneSplit = " + boneSplit);
		}
		
		verts = new Vector3[vertCount];
		norms = new Vector3[normCount];
		tris = new int[triCount];
		uvs = new Vector2[uvCount];
		

		Combine();
	}
	
	
	public virtual void Combine () {
		foreach (SkinnedMeshRenderer i in SMRs){
			for (var m = 0; m < i.sharedMesh.triangles.Length; m++) {
				// Indices are shifted by vertOffset, which is the count of vertices already copied
				// because this loop runs before the vertex loop. Example: after a 100-vertex mesh,
				// index 0 becomes 100.
				tris[triOffset++] = i.sharedMesh.triangles[m] + vertOffset;
			}
			for (var j = 0; j < i.sharedMesh.vertices.Length; j++) {
				verts[vertOffset++] = i.sharedMesh.vertices[j];
			}
			for (var k = 0; k < i.sharedMesh.normals.Length; k++) {
				norms[normOffset++] = i.sharedMesh.normals[k];
			}
			
			for (var l = 0; l < i.sharedMesh.uv.Length; l++) {
				uvs[uvOffset++] = i.sharedMesh.uv[l];
			}
			
			meshOffset++;
			
			// Disabling each source leaves only the merged renderer drawing.
			i.enabled = false;
		}
		
		var mesh = new Mesh();
		mesh.name = gameObject.name;
		mesh.vertices = verts;
		mesh.normals = norms;
		mesh.boneWeights = weights;
		mesh.uv = uvs;
		// Triangles are assigned after vertices because Unity checks indices against the current
		// vertex count.
		mesh.triangles = tris;
		mesh.bindposes = bindPoses;
        newSMR = gameObject.AddComponent(typeof(SkinnedMeshRenderer)) as SkinnedMeshRenderer;
		newSMR.sharedMesh = mesh;

				
		newSMR.bones = bones;
		newSMR.updateWhenOffscreen = true;
		// renderer here is the SkinnedMeshRenderer added just above, so the merged mesh draws with
		// the single material.
		renderer.material = material;
	}

}
