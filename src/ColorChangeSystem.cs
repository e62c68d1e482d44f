/*
 * Drives the vehicle paint screen. Each swatch image takes its color from NewColor, and choosing
 * swatch i writes NewColor[i] onto the material of the truck selected in PlayManager.
 * ColorHoldApply(true) keeps the current color so that ColorHoldApply(false) can put it back.
 * ResetVehicleColor restores every material from DefaultColor. The panel methods show one panel
 * and hide or show the vehicle-selection panels with it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorChangeSystem : MonoBehaviour 
{
	[Header ("Technical")]
	public Material[] ColorMaretial;
	public Color[] DefaultColor;
	public Color[] NewColor;
	public Image[] UIColorImage;
	public Color HoldColorValue;

	[Header ("UI -------- ")]
	public GameObject VehicleSelectionPanel;
	public GameObject VehicleSelectionTopPanel;
	public GameObject CustomPanel;
	public GameObject CustomUpdatePanel;
	public GameObject ColorPanel;

	void Start () 
	{			
		ImageSpriteColor ();
	}

	public void ImageSpriteColor()
	{
		for(int i = 0; i < UIColorImage.Length; i++)
		{			
			// NewColor must be at least as long as UIColorImage, because swatch i shows the same
			// color that ChangeColor(i) applies.
			UIColorImage [i].color = NewColor[i];

		}
	}
		
	public void ResetVehicleColor()
	{
		for(int i = 0; i < ColorMaretial.Length; i++)
		{
			ColorMaretial [i].color = DefaultColor[i];
		}
	}

	public void ChangeColor(int colorIndex)
	{
		ColorMaretial [PlayManager.instance.CurrentTruck].color = NewColor [colorIndex];
		// Reports an achievement through PlayManager each time a color is applied.
		PlayManager.instance.GoogleAchivementCall (17);
	}

	public void VehicleSelectPanelActive(bool Active)
	{
		ActiveObject (VehicleSelectionPanel, Active);
	}

	public void CustomUpdatePanelActive(bool Active)
	{
		// Both panels follow the same flag, whereas the two methods below show their panel and set
		// the selection panels to the opposite state.
		ActiveObject (CustomUpdatePanel, Active);
		ActiveObject (VehicleSelectionPanel, Active);
	}

	public void CustomPanelActive(bool Active)
	{
		ActiveObject (CustomPanel, Active);
		ActiveObject (CustomUpdatePanel,!Active);
		ActiveObject (VehicleSelectionPanel,!Active);
		ActiveObject (VehicleSelectionTopPanel,!Active);
	}
		
	public void ColorPanelActive(bool Active)
	{
		ActiveObject (ColorPanel, Active);
		ActiveObject (CustomUpdatePanel,!Active);
		ActiveObject (VehicleSelectionPanel,!Active);
		ActiveObject (VehicleSelectionTopPanel,!Active);
	}

	public void ActiveObject(GameObject Panel,bool Active)
	{
		Panel.SetActive(Active);
	}

	public void ColorHoldApply(bool Active)
	{
		// true snapshots the selected truck's color; false writes that snapshot back over any
		// colors tried since.
		if (Active) 
		{
			HoldColorValue = ColorMaretial [PlayManager.instance.CurrentTruck].color;
		} 
		else 
		{
			ColorMaretial [PlayManager.instance.CurrentTruck].color = HoldColorValue;
		}
	}
}
