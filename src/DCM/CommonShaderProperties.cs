/*
 * Names common shader texture properties, with Other covering any other property.
 */
namespace DCM
{
	[System.Serializable]
	public enum CommonShaderProperties
	{
		_MainTex,
		_BumpMap,
		_Cube,
		_DecalTex,
		_Detail,
		_ParallaxMap,
		Other,
	}
}
