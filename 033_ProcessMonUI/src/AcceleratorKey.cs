/*
 * Wraps a Windows Forms Keys value so that keys with the same value hash and compare as equal.
 */
using System.Windows.Forms;

namespace ProcessMonUI {
	public class AcceleratorKey {
		private Keys key_ = Keys.None;

		public AcceleratorKey() {
		}

		public AcceleratorKey(Keys key) {
			key_ = key;
		}

		public Keys Key {
			get { return key_; }
			set { key_ = value; }
		}

		public override int GetHashCode() { 
			return (int)key_;
		}

		/// <summary>
		/// Equality rests on hash codes alone: any object whose GetHashCode matches the key's
		/// integer value counts as equal.
		/// </summary>
		public override bool Equals(object obj) { 
			if (obj.GetHashCode() == (int)key_) {
				return true;
			}
			return false;
		}

	}
}
