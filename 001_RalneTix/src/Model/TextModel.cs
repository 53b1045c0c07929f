/*
 * Holds a text with its font size and red, green and blue colour components.
 */
namespace RalneTix.Model
{
	public class TextModel
	{
		public string Text { get; set; }

		public float FontSize { get; set; }

		public float ColorRed { get; set; }
		public float ColorGreen { get; set; }
		public float ColorBlue { get; set; }
	}
}
