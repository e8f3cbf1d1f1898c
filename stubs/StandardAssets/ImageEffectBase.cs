// Stand-in for Unity's Standard Assets image-effect base class, written from its callers: a shader and the material made from it once.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
	public Shader shader;
	Material createdMaterial;

	protected Material material
	{
		get
		{
			if (createdMaterial == null) createdMaterial = new Material(shader);
			return createdMaterial;
		}
	}
}
