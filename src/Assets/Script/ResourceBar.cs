/*
 * Shows one resource amount from GameData. It polls every frame and rewrites the text only when
 * the value changes. PurchaseAnim spawns icons that fly from a given point to animEndPoint, and
 * plays an optional sound.
 */
using UnityEngine;
using TMPro;
public class ResourceBar : MonoBehaviour
{
    [SerializeField] private Resource currentResource;
    [SerializeField] private TextMeshProUGUI text;
    [SerializeField] private Canvas animCanvas;
    [SerializeField] private GameObject purchaseAnimPrefab;
    [SerializeField] private Transform animEndPoint;
    [SerializeField] private AudioSource audioSource;
    [SerializeField] private RandomAudioClip purchaseAudio;
    [SerializeField] private int maxAnimCount = 20;
    private int currentValue;
    public virtual void SetResource(Resource resource)
    {
        currentResource = resource;
    }
    private static int GetValue(Resource resource)
    {
        switch(resource)
        {
            case Resource.GOLD:
                return GameData.resource.data.gold;
            case Resource.ELIXIR:
                return GameData.resource.data.elixir;
            case Resource.CRATE:
                return GameData.resource.data.crate;
            case Resource.TICKET:
                return GameData.resource.data.ticket;
            case Resource.RUBY:
                return GameData.resource.data.ruby;
        }
        // Any Resource value not listed falls back to gold.
        return GameData.resource.data.gold;
    }
    private void SetValue(int value)
    {
        currentValue = value;
        text.text = value.ToString();
    }
    private void UpdateValue(int value)
    {
        // Skipping equal values avoids rebuilding the TextMeshPro text every frame.
        if (currentValue != value)
        {
            SetValue(value);
        }
    }
    private void Start()
    {
        SetValue(GetValue(currentResource));
    }
    private void Update()
    {
        UpdateValue(GetValue(currentResource));
    }
    public void PurchaseAnim(Vector3 position, int count)
    {
        // The spawn count is capped: a count of 50 with maxAnimCount 20 spawns 20 icons.
        for (int i = 0; i < Mathf.Min(count, maxAnimCount); ++i) // Set a max number of anims (for performance)
        {
            GameObject animGo = Instantiate(purchaseAnimPrefab, animCanvas.transform);
            animGo.transform.position = position;
            animGo.GetComponent<PurchaseAnimScript>().OnAnim(position, animEndPoint.position);
        } 
        // audioSource is only used when a clip set is assigned.
        if (purchaseAudio != null)
        {
            audioSource.PlayOneShot(purchaseAudio.GetAudioClip());
        }
    }
}
