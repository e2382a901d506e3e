public partial class SetBorder : UnityEngine.MonoBehaviour {
	public UnityEngine.Texture2D image;
	/// <summary>
	/// Frame thickness in pixels, painted inward from every image edge.
	/// </summary>
	public int borderWidth;
}
