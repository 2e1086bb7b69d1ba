/*
 * Shows coins collected toward the next draw, as a fill bar and a "coins/price" label.
 */
using UnityEngine.UI;
using UnityEngine;

public class NextDrawProgressbar : MonoBehaviour
{
    private const string FILL_AMOUNT_FORMAT = "{0}/{1}";
    private const float MIN_VALUE = 0.02f;
    private const float MAX_VALUE = 1.0f;

    [SerializeField]
    private Image progressBarFill;
    [SerializeField]
    private CustomFontText fillAmountText;

    public void Init(int drawCost)
    {
        Refresh(drawCost);
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    public void Refresh(int drawCost)
    {
        // For example, 50 coins with a price of 200 fills 0.25. The 0.02 floor keeps a sliver
        // visible, and overflowing coins cap at 1.
        progressBarFill.fillAmount = Mathf.Clamp((float)PlayerData.Instance.GetCoinsCount() / drawCost, MIN_VALUE, MAX_VALUE);
        fillAmountText.prop.textValue = string.Format(FILL_AMOUNT_FORMAT, PlayerData.Instance.GetCoinsCount(), drawCost);
        fillAmountText.Refresh();
    }
}
