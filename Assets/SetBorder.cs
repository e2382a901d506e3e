[System.Serializable]
public partial class SetBorder : UnityEngine.MonoBehaviour {
	/// <summary>
	/// Border thickness defaults to 30 pixels per side.
	/// </summary>
	public SetBorder() {
		borderWidth = 30;
	}
	/// <summary>
	/// Paints a black frame into the image's outer pixels and leaves the interior untouched.
	/// </summary>
	public virtual void setBlackBorder() {
		UnityEngine.Color color = UnityEngine.Color.black;
		for (int x = 0; x < image.width; x ++) {
			for (int y = 0; y < image.height; y ++) {
				// With width 100 and borderWidth 30, columns 0–29 and 70–99 are painted. Other
				// columns are painted only in the top or bottom rows.
				if (x < borderWidth || x > image.width - 1 - borderWidth) {
					image.SetPixel(x, y, color);
				} else if (y < borderWidth || y > image.height - 1 - borderWidth) {
					image.SetPixel(x, y, color);
				}
			}
		}
		// Without Apply, the SetPixel changes never reach the GPU copy, so nothing would show.
		image.Apply();
	}
	/// <summary>
	/// Same frame logic as the black version, in green.
	/// </summary>
	public virtual void setGreenBorder() {
		UnityEngine.Color color = UnityEngine.Color.green;
		for (int x = 0; x < image.width; x ++) {
			for (int y = 0; y < image.height; y ++) {
				if (x < borderWidth || x > image.width - 1 - borderWidth) {
					image.SetPixel(x, y, color);
				} else if (y < borderWidth || y > image.height - 1 - borderWidth) {
					image.SetPixel(x, y, color);
				}
			}
		}
		image.Apply();
	}
	/// <summary>
	/// Same frame logic again, in red.
	/// </summary>
	public virtual void setRedBorder() {
		UnityEngine.Color color = UnityEngine.Color.red;
		for (int x = 0; x < image.width; x ++) {
			for (int y = 0; y < image.height; y ++) {
				if (x < borderWidth || x > image.width - 1 - borderWidth) {
					image.SetPixel(x, y, color);
				} else if (y < borderWidth || y > image.height - 1 - borderWidth) {
					image.SetPixel(x, y, color);
				}
			}
		}
		image.Apply();
	}
}
