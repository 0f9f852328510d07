using System;
using System.Globalization;
using System.Windows.Forms;

namespace PistolGrip
{
	/// <summary>
	/// A TextBox that takes digits and one decimal point. An empty box reads as 0.
	/// </summary>
	public class NumericTextBox : TextBox
	{
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			if (Char.IsDigit(e.KeyChar) || Char.IsControl(e.KeyChar))
			{
				return;
			}
			if (e.KeyChar == '.' && Text.IndexOf('.') < 0)
			{
				return;
			}
			e.Handled = true;
		}

		public int IntValue
		{
			get { return (int)DoubleValue; }
		}

		public double DoubleValue
		{
			get
			{
				if (Text == null || Text.Length == 0)
				{
					return 0;
				}
				return Double.Parse(Text, CultureInfo.InvariantCulture);
			}
		}
	}
}
