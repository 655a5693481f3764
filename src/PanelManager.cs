/*
 * Shows detail panels from buttons. All three panels start hidden, and showing one doesn't hide
 * the others. PushBackButton hides all three at once.
 */
using UnityEngine;

public class PanelManager : MonoBehaviour
{
    public GameObject akikanPanel, PETPanel, turibariPanel, backButton;
    // Start is called before the first frame update
    void Start()
    {
        akikanPanel.SetActive(false);
        PETPanel.SetActive(false);
        turibariPanel.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void PushAkikan() {
        akikanPanel.SetActive(true);
    }
    public void PushPET() {
        PETPanel.SetActive(true);
    }
    public void PushTsuribari() {
        turibariPanel.SetActive(true);
    }
    public void PushBackButton() {
        akikanPanel.SetActive(false);
        PETPanel.SetActive(false);
        turibariPanel.SetActive(false);
    }
}
