// Stand-in for the inspector attribute [Separator("title")], which draws a titled line above a field
// in the engine's inspector. Nothing here draws; it only lets the scripts compile.
public class SeparatorAttribute : System.Attribute
{
	public SeparatorAttribute(string title) { }
}
