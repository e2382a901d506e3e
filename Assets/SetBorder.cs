[System.Serializable]
public partial class SetBorder : UnityEngine.MonoBehaviour {
	public SetBorder() {
		borderWidth = 30;
	}
	public virtual void setBlackBorder() {
		UnityEngine.Texture2D _image = image;
		UnityEngine.Color color = UnityEngine.Color.black;
		for (int x = 0; x < _image.width; x ++) {
			for (int y = 0; y < _image.height; y ++) {
				if (x < borderWidth || x > _image.width - 1 - borderWidth) {
					_image.SetPixel(x, y, color);
				} else if (y < borderWidth || y > _image.height - 1 - borderWidth) {
					_image.SetPixel(x, y, color);
				}
			}
		}
		_image.Apply();
	}
	public virtual void setGreenBorder() {
		UnityEngine.Texture2D _image = image;
		UnityEngine.Color color = UnityEngine.Color.green;
		for (int x = 0; x < _image.width; x ++) {
			for (int y = 0; y < _image.height; y ++) {
				if (x < borderWidth || x > _image.width - 1 - borderWidth) {
					_image.SetPixel(x, y, color);
				} else if (y < borderWidth || y > _image.height - 1 - borderWidth) {
					_image.SetPixel(x, y, color);
				}
			}
		}
		_image.Apply();
	}
	public virtual void setRedBorder() {
		UnityEngine.Texture2D _image = image;
		UnityEngine.Color color = UnityEngine.Color.red;
		for (int x = 0; x < _image.width; x ++) {
			for (int y = 0; y < _image.height; y ++) {
				if (x < borderWidth || x > _image.width - 1 - borderWidth) {
					_image.SetPixel(x, y, color);
				} else if (y < borderWidth || y > _image.height - 1 - borderWidth) {
					_image.SetPixel(x, y, color);
				}
			}
		}
		_image.Apply();
	}
}
