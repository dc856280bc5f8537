/*
 * A maskable text element whose members are all extern: message text or message ID, font and
 * raster settings, page and letter layout, colors, glow and shadow effects, and a typing display.
 * pauseTyping, resumeTyping, skipTyping and resetTimer act on that display natively. UseTyping,
 * TypingTime, TypingCondition and TypingEvent expose or configure it. It overrides copyProperties,
 * getRelativePosition and GlobalPosition.
 */
using System;
using System.Runtime.CompilerServices;

namespace via.gui
{
	[via.attribute.NativeType]
	public class Text : MaskableElement
	{
        [MethodImpl(MethodImplOptions.InternalCall)]
		public override extern void copyProperties(via.gui.PlayObject obj);

        [MethodImpl(MethodImplOptions.InternalCall)]
		public override extern via.vec3 getRelativePosition(via.gui.Control control);

        /// <summary>
        /// These four methods take no arguments and return no result, so callers learn the outcome
        /// by reading properties such as TypingCondition.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern void pauseTyping();

        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern void resetTimer();

        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern void resumeTyping();

        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern void skipTyping();


		public extern via.vec3 Position { get; set; }
		public extern via.vec3 Rotation { get; set; }
		public extern via.Size RegionSize { get; set; }
		public extern ControlPoint ControlPoint { get; set; }
		public extern string Message { get; set; }
		/// <summary>
		/// Message and MessageId are independent native properties, and nothing here keeps them in
		/// step.
		/// </summary>
		public extern System.Guid MessageId { get; set; }
		public extern FontSlot FontSlot { get; set; }
		public extern via.Size FontSize { get; set; }
		public extern via.Size RasterSize { get; set; }
		/// <summary>
		/// PageIndex is an unsigned 16-bit value, so it ranges from 0 to 65535.
		/// </summary>
		public extern System.UInt16 PageIndex { get; set; }
		public extern PageAlignment PageAlignment { get; set; }
		public extern LetterAlignment LetterAlignment { get; set; }
		public extern float LetterSpace { get; set; }
		public extern float LineSpace { get; set; }
		public extern System.Boolean AutoWrap { get; set; }
		public extern System.Boolean Kerning { get; set; }
		public extern IconColorType IconColorType { get; set; }
		public extern System.UInt32 IconFontSize { get; set; }
		public extern BlendType BlendType { get; set; }
		public extern FontColorType ColorType { get; set; }
		public extern via.Color Color { get; set; }
		public extern via.Color ColorTop { get; set; }
		public extern via.Color ColorBottom { get; set; }
		public extern System.Boolean GlowEnable { get; set; }
		public extern via.Size GlowBlurSize { get; set; }
		public extern System.Single GlowStrength { get; set; }
		public extern via.Color GlowColor { get; set; }
		public extern System.Boolean ShadowEnable { get; set; }
		public extern via.Size ShadowBlurSize { get; set; }
		public extern System.Single ShadowStrength { get; set; }
		public extern System.Single ShadowRotation { get; set; }
		public extern System.Single ShadowDistance { get; set; }
		public extern System.Single ShadowDistanceZ { get; set; }
		public extern via.Color ShadowColor { get; set; }
		/// <summary>
		/// DisplaySize is get-only and supplied natively, separate from the settable RegionSize.
		/// </summary>
		public extern via.Size DisplaySize { get; }
		public override extern via.vec3 GlobalPosition { get; }
		/// <summary>
		/// UseTyping and TypingCondition are get-only, while TypingTime can be set.
		/// </summary>
		public extern System.Boolean UseTyping { get; }
		public extern System.Single TypingTime { get; set; }
		public extern TypingCondition TypingCondition { get; }
		public extern void__via_gui_TypingEventArg___ TypingEvent { get; set; }
	}
}
