// Stand-in for Unity's value types: Vector2, Vector3, Color, Color32, Rect.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2 (float aX, float aY)
		{
			x = aX;
			y = aY;
		}

		public static implicit operator Vector3 (Vector2 aVector)
		{
			return new Vector3 (aVector.x, aVector.y, 0);
		}

		public override string ToString ()
		{
			return "(" + x.ToString ("0.0") + ", " + y.ToString ("0.0") + ")";
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3 (float aX, float aY, float aZ)
		{
			x = aX;
			y = aY;
			z = aZ;
		}

		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 back { get { return new Vector3 (0, 0, -1); } }

		public static Vector3 operator + (Vector3 aFirst, Vector3 aSecond)
		{
			return new Vector3 (aFirst.x + aSecond.x, aFirst.y + aSecond.y, aFirst.z + aSecond.z);
		}

		public static Vector3 operator - (Vector3 aFirst, Vector3 aSecond)
		{
			return new Vector3 (aFirst.x - aSecond.x, aFirst.y - aSecond.y, aFirst.z - aSecond.z);
		}

		public static Vector3 operator * (Vector3 aVector, float aScale)
		{
			return new Vector3 (aVector.x * aScale, aVector.y * aScale, aVector.z * aScale);
		}

		public static implicit operator Vector2 (Vector3 aVector)
		{
			return new Vector2 (aVector.x, aVector.y);
		}

		public override string ToString ()
		{
			return "(" + x.ToString ("0.0") + ", " + y.ToString ("0.0") + ", " + z.ToString ("0.0") + ")";
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color (float aR, float aG, float aB, float aA = 1f)
		{
			r = aR;
			g = aG;
			b = aB;
			a = aA;
		}

		public static Color black { get { return new Color (0, 0, 0); } }
		public static Color white { get { return new Color (1, 1, 1); } }
		public static Color green { get { return new Color (0, 1, 0); } }
		public static Color blue { get { return new Color (0, 0, 1); } }

		/// <summary>
		/// Compares each channel exactly, while Unity's Color == allows a tiny tolerance, so
		/// colours that differ only by rounding are unequal here.
		/// </summary>
		public static bool operator == (Color aFirst, Color aSecond)
		{
			return aFirst.Equals (aSecond);
		}

		public static bool operator != (Color aFirst, Color aSecond)
		{
			return !aFirst.Equals (aSecond);
		}

		public override bool Equals (object aOther)
		{
			if (!(aOther is Color))
				return false;
			Color lOther = (Color)aOther;
			return r == lOther.r && g == lOther.g && b == lOther.b && a == lOther.a;
		}

		public override int GetHashCode ()
		{
			return (r + 2 * g + 4 * b + 8 * a).GetHashCode ();
		}

		public override string ToString ()
		{
			return "RGBA(" + r.ToString ("0.000") + ", " + g.ToString ("0.000") + ", " + b.ToString ("0.000") + ", " + a.ToString ("0.000") + ")";
		}
	}

	public struct Color32
	{
		public byte r;
		public byte g;
		public byte b;
		public byte a;

		public Color32 (byte aR, byte aG, byte aB, byte aA)
		{
			r = aR;
			g = aG;
			b = aB;
			a = aA;
		}

		public static implicit operator Color (Color32 aColor)
		{
			return new Color (aColor.r / 255f, aColor.g / 255f, aColor.b / 255f, aColor.a / 255f);
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect (float aX, float aY, float aWidth, float aHeight)
		{
			x = aX;
			y = aY;
			width = aWidth;
			height = aHeight;
		}
	}
}
