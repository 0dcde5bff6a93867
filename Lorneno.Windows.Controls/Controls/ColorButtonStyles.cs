using System;

namespace Lorneno.Windows.Controls
{
	/// <summary>
	/// Outline of a <see cref="ColorButton"/>. The screens use many names; each draws one of four
	/// outlines: a plain rectangle, a rectangle with corners of <see cref="ColorButton.Radius"/>,
	/// an ellipse, or a pill (corners of half the height).
	/// </summary>
	public enum ButtonStyles
	{
		// plain rectangle
		Rectangle,
		Rectangular,
		Flat,
		Border,
		Reduced,
		Style3,
		OutLookLongButtonV_XP,
		// rounded corners
		Rounded,
		ccbsRounded,
		RoundCorners,
		RoundedButton,
		RoundedEdge,
		RectangularWithRoundedCorners,
		RectRoundedThin,
		RoundRectangle,
		RoundRapidFire,
		WindowsLonghorn,
		Vista,
		ThemeButton,
		GradientColorButtonStyle,
		TriPath,
		// ellipse
		Elliptical,
		CircularViking,
		// half-round ends
		Pill
	}

	/// <summary>
	/// Direction of the fill from ColorA to ColorB.
	/// </summary>
	public enum GradientStyles
	{
		Vertical,
		ccgsVertical,
		BottomToTop,
		Horizontal,
		Rotated,
		ForwardDiagonal,
		Diagonal,
		DiagonalTopToBottom,
		BackwardDiagonal,
		DiagonalBackward,
		VertBackwardDiagonal,
		// ColorA at the edge, ColorB in the middle
		OutToIn,
		smoothcenter
	}

	/// <summary>
	/// Smoothing of the button outline.
	/// </summary>
	public enum SmoothingQualities
	{
		Standard,
		AntiAlias,
		AntiAliasGridFit,
		High,
		HighQuality,
		ccsqbHigh,
		AAA
	}

	/// <summary>
	/// Place of the text on a <see cref="ColorButton"/>. The values are flags: MiddleLeft and
	/// MiddleRight pull the text to one side, TopCenter and BottomCenter to the top or bottom.
	/// Both sides of a pair together, or neither, centre the text on that axis.
	/// </summary>
	[Flags]
	public enum TextAlign
	{
		Center = 0,
		MiddleCenter = 0,
		Middle = 0,
		HorCenterVerMiddle = 0,
		VCenter_HCenter = 0,
		MiddleLeft = 1,
		MiddleRight = 2,
		TopCenter = 4,
		BottomCenter = 8,
		Far = MiddleRight,
		NearTop = MiddleLeft | TopCenter
	}

	/// <summary>
	/// Colour scheme of a <see cref="ColorButton"/>. Default paints with the button's own colour
	/// properties.
	/// </summary>
	public enum StyleType
	{
		Default
	}
}
