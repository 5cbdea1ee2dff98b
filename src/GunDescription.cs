/*
 * Caches the UI parts of a gun info panel by fixed child positions under the first child. Cash is
 * at 0, price at 1, a specification group at 2 holding the damage, fire-rate, accuracy and clip
 * sliders at 0 to 3, and a lock button at 3. Other scripts read these public fields, so reordering
 * the prefab's children means changing these indexes.
 */
using UnityEngine;
using UnityEngine.UI;
public class GunDescription : MonoBehaviour {

	[HideInInspector]
	public Text cash,price;
	[HideInInspector]
	public Slider damage,fireRate,accuracy,noOfClips;
	Transform descriptionParent;
	[HideInInspector]
	public GameObject lockButton;
	
	int cash_index=0,
		damage_index=0,
		price_index=1,
		gunSpecification_index=2,
		fireRate_index=1,
		accuracy_index=2,
		noOfClips_index=3,
		lockButton_index=3;
	void Awake()
	{
		descriptionParent=transform.GetChild(0);
		cash=descriptionParent.GetChild(cash_index).GetComponentInChildren<Text>();
		price=descriptionParent.GetChild(price_index).GetComponentInChildren<Text>();
		damage=descriptionParent.GetChild(gunSpecification_index).GetChild(damage_index).GetComponent<Slider>();
		fireRate=descriptionParent.GetChild(gunSpecification_index).GetChild(fireRate_index).GetComponent<Slider>();
		accuracy=descriptionParent.GetChild(gunSpecification_index).GetChild(accuracy_index).GetComponent<Slider>();
		noOfClips=descriptionParent.GetChild(gunSpecification_index).GetChild(noOfClips_index).GetComponent<Slider>();
		lockButton=descriptionParent.GetChild(lockButton_index).gameObject;
	}

}
