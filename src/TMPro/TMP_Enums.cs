/*
 * Shared TextMeshPro enums for overflow, masking, texture mapping, rendering, and tag units and
 * types, plus plain structs that record tag spans, page bounds and sprite indices.
 */
using UnityEngine;

namespace TMPro
{
    public enum TextOverflowModes { Overflow = 0, Ellipsis = 1, Masking = 2, Truncate = 3, ScrollRect = 4, Page = 5 }
    public enum TextureMappingOptions { Character, Line, Paragraph, MatchAspect }
    public enum MaskingTypes { MaskOff = 0, MaskHard = 1, MaskSoft = 2 }
    public enum MaskingOffsetMode { Percentage, Pixel }
    public enum TextRenderFlags { Render = 0x0, DontRender = 0x1, GetPreferredSizes = 0x2 };
    public enum Compute_DistanceTransform_EventTypes { Processing, Completed };

    /// <summary>
    /// The various types of data found in the XML tags.
    /// </summary>
    public enum TagUnits { Pixels, FontUnits, Percentage }


    /// <summary>
    /// The Tag Types.
    /// </summary>
    public enum TagType { None = 0, NumericalValue = 1, StringValue = 2, ColorValue = 4}


    public struct TagAttribute
    {
        /// <summary>
        /// Records a span by its start index and length, together with a hash code.
        /// </summary>
        public int startIndex;
        public int length;
        public int hashCode;
    }

    
    /// <summary>
    /// Struct used to store extents of each 
    /// </summary>
    public struct XML_TagAttribute
    {
        /// <summary>
        /// The attribute name is kept only as a hash; the value is located by its start index,
        /// length and decimal index, and has its own hash.
        /// </summary>
        public int nameHashCode;
        public int valueStartIndex;
        public int valueDecimalIndex;
        public int valueLength;
        public int valueHashCode;
    }

    public struct TMP_PageInfo
    {

        /// <summary>
        /// The range of character indices on one page, together with the page's ascender, baseline
        /// and descender.
        /// </summary>
        public int firstCharacterIndex;
        public int lastCharacterIndex;
        public float ascender;
        public float baseLine;
        public float descender;
    }

    public struct TMP_SpriteInfo
    {
        /// <summary>
        /// Ties a sprite index to a character index and a vertex index.
        /// </summary>
        public int spriteIndex;
        public int characterIndex;
        public int vertexIndex;
    }

    public enum TMP_TextElementType { Character, Sprite }
}
