namespace Vellaza.Solrenex.Controls
{
    /// <summary>
    /// The "&lt;" button beside the list; its _ExpandPanel event opens the edit panel. It is the
    /// Pelnonix LeftArrow under the Solrenex name.
    /// </summary>
    public class ExpandPanelControl : Vellaza.Pelnonix.Controls.LeftArrow
    {
    }

    /// <summary>
    /// The "&gt;" button beside the edit panel; its _HidePanel event closes the panel. It is the
    /// Pelnonix RightArrow under the Solrenex name.
    /// </summary>
    public class CollapsePanelControl : Vellaza.Pelnonix.Controls.RightArrow
    {
    }
}
