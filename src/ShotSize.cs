/*
 * Width, height and label record that XML serialization writes as attributes. It has a bracketed
 * string form and a file-name base built from the two sizes.
 */
using System;
using System.Xml.Serialization;

[Serializable]
public class ShotSize {
    [XmlAttribute("width")]
    public int width;

    [XmlAttribute("height")]
    public int height;

    [XmlAttribute("label")]
    public string label = string.Empty;

    /// <summary>
    /// XmlSerializer needs this parameterless constructor to create instances.
    /// </summary>
    public ShotSize() {
    }

    public ShotSize(int x, int y) {
        width = x;
        height = y;
    }

    public override string ToString() {
        return "(" + width.ToString() + "," + height.ToString() + ")";
    }

    // file name without extension, e.g. "1242x2208"
    public string GetFileNameBase() {
        return width.ToString() + "x" + height.ToString();
    }
}
