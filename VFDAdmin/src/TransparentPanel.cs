/*
 * Draws a panel whose background is either a solid color at a chosen opacity, laid over what shows
 * through the window beneath, or a color that the panel mixes by hand with its parent's BackColor.
 * SetOpacity stores the raw value and GetOpacity clamps it to 1..100 when read. OnPaint turns that
 * into a 0..255 alpha. A change to the opacity, the panel's back color or the parent's back color
 * triggers a repaint through the parent or the panel.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

public sealed class TransparentPanel : System.Windows.Forms.Panel
{
    /// <summary>
    /// When true, OnPaint mixes BackColor with the parent's BackColor itself and fills at full
    /// alpha, instead of relying on a translucent brush.
    /// </summary>
    public bool BlendWithParent;//启用背景颜色
    public bool Highlighted;
    private int _currentOpaqueValue;
    /// <summary>
    /// Percent from 1 to 100. SetOpacity accepts any int, and GetOpacity writes the clamped value
    /// back.
    /// </summary>
    private int m_Opacity = 100;

    public TransparentPanel()
    {
        SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        // Opaque skips the default background paint, so OnPaint alone decides what appears.
        SetStyle(ControlStyles.Opaque, true);
        BackColor = Color.Transparent;
        
    }

    public int GetOpacity()
    {
        if (m_Opacity > 100)
            m_Opacity = 100;
        else if (m_Opacity < 1)
            m_Opacity = 1;
        return this.m_Opacity;
    }

    public void SetOpacity(int value)
    {
        m_Opacity = value;
        if (Parent != null)
            Parent.Invalidate(Bounds, true);
    }

    protected override CreateParams CreateParams
    {
        get
        {
            CreateParams cp = base.CreateParams;
            // With WS_EX_TRANSPARENT, windows beneath are painted first, so a partly transparent
            // fill lets them show.
            cp.ExStyle |= 0x00000020;//WS_EX_TRANSPARENT  
            return cp;
        }
    }
   
    protected override void OnPaint(PaintEventArgs e)
    {
        Graphics g = e.Graphics;
        Rectangle rect = new Rectangle(0, 0, Width - 1, Height - 1);
        // Reads Parent unconditionally, so the panel must have a parent whenever it paints.
        Color backcolor = Parent.BackColor;  
        Brush brush = null;
        // Example: opacity 50 gives 50*255/100 = 127.
        _currentOpaqueValue = GetOpacity() * 255 / 100;

        if (BlendWithParent)
        {
            Color resultC = default(Color);
            if (BackColor != Color.Transparent)
            {
                // Integer mix per channel, e.g. BackColor R 200 over parent R 100 at 127 gives 99
                // + 50 = 149.
                var r = BackColor.R * _currentOpaqueValue / 255 + backcolor.R * (255 - _currentOpaqueValue) / 255;
                var gS = BackColor.G * _currentOpaqueValue / 255 + backcolor.G * (255 - _currentOpaqueValue) / 255;
                var b = BackColor.B * _currentOpaqueValue / 255 + backcolor.B * (255 - _currentOpaqueValue) / 255;
                resultC = Color.FromArgb(r, gS, b);
            }
            else
                resultC = backcolor;

            // The parent color is already folded into resultC, so the brush is fully opaque.
            _currentOpaqueValue = 255;
            brush = new SolidBrush(Color.FromArgb(_currentOpaqueValue, resultC));
        }
        else
        {
            brush = new SolidBrush(Color.FromArgb(_currentOpaqueValue, BackColor));
        }
        //画背景
        if (BackColor != Color.Transparent || BlendWithParent)
        {
            g.FillRectangle(brush, rect);
        }   
        brush.Dispose();      

        base.OnPaint(e);
    }

    protected override void OnBackColorChanged(EventArgs e)
    {
        if (Parent != null)
            Parent.Invalidate(Bounds, true);
        base.OnBackColorChanged(e);
    }

    protected override void OnParentBackColorChanged(EventArgs e)
    {
        Invalidate();
        base.OnParentBackColorChanged(e);
    }
}
