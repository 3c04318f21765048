/*
 * Runs an idle clicker minigame in which clicks and bought producers add viruses. Update rewrites
 * every label each frame and pays the autoclickers. Each producer purchase subtracts its cost,
 * raises the cost by a floored factor and starts a coroutine that pays every second with no end.
 * These loops stack with each purchase and stop only when reborn calls StopAllCoroutines. Reborn
 * wipes the run in exchange for an ultraVirus, which is spent on click multipliers. Each
 * achievement flag flips once, and its image stays enabled afterwards.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class Halusky : MonoBehaviour
{
    public TMP_Text virusText;
    public TMP_Text ultraVirusText;
    public TMP_Text autoclickerText;
    public TMP_Text clickUpgradeText;
    public TMP_Text facilityUpgradeText;
    public TMP_Text separatorUpgradeText;
    public TMP_Text virusMutatuionUpgradeText;
    public TMP_Text animalExperimentUpgradeText;
    public TMP_Text rebornUpgradeText;
    
    public TMP_Text scientCountText;
    public TMP_Text researchCountText;
    public TMP_Text separatorCountText;
    public TMP_Text virusmCountText;
    public TMP_Text animalCountText;
    public TMP_Text pandemicCountText;
    


    public int viruses = 0;          
    public int ultraVirus = 0;
    public int virusesPerClick = 1;          
    public int autoclickerCount = 0;     
    /// <summary>
    /// Costs are floats but are compared as they are and truncated to int when subtracted.
    /// </summary>
    public float autoclickerUpgradeCost = 15; 
    public int clicks=1;
    private float autoclickerTimer = 0f;
    public int facilityUpgradeCount = 0;     
    public float facilityUpgradeCost = 100;
    public int separatorUpgradeCount = 0;     
    public float separatorUpgradeCost = 1000;
    public int virusMutationUpgradeCount = 0;     
    public float virusMutationUpgradeCost = 5000;
    public int animalExperimentsUpgradeCount = 0;     
    public float animalExperimentUpgradeCost = 13000;
    public int rebornAmount = 0;
    public int won = 0;
    public int rebornCost = 1000;
    public int clickUpgradeCost = 1;
    public int clickUpgradeAmount = 1;

    public Image achievementImage; 
    public Image achievementImage2; 
    public Image achievementImage3; 
    public Image achievementImage4; 
    private bool Achievement1 = false; 
    private bool Achievement2 = false; 
    private bool Achievement3 = false;
    private bool Achievement4 = false; 
    public Image hidderImage;
    

    void Start()
    {
       
    }

    void Update()
    {
        
         virusText.text = viruses.ToString();
         autoclickerText.text = autoclickerUpgradeCost.ToString();
         facilityUpgradeText.text = facilityUpgradeCost.ToString();
         separatorUpgradeText.text = separatorUpgradeCost.ToString();
         virusMutatuionUpgradeText.text = virusMutationUpgradeCost.ToString();
         animalExperimentUpgradeText.text = animalExperimentUpgradeCost.ToString();
         rebornUpgradeText.text = rebornCost.ToString();
         scientCountText.text = autoclickerCount.ToString();
         researchCountText.text = facilityUpgradeCount.ToString();
         separatorCountText.text = separatorUpgradeCount.ToString();
         virusmCountText.text = virusMutationUpgradeCount.ToString();
         animalCountText.text = animalExperimentsUpgradeCount.ToString();
         ultraVirusText.text = ultraVirus.ToString();
         pandemicCountText.text = virusesPerClick.ToString();


        virusText.text = viruses.ToString();
        clickUpgradeText.text = clickUpgradeCost.ToString();




        if (autoclickerCount > 0)
        {
            autoclickerTimer += Time.deltaTime;
            // Every 3 seconds this pays virusesPerClick times autoclickerCount: 2 autoclickers at
            // 4 per click give 8. Resetting the timer to 0 drops any time past 3 s.
            if (autoclickerTimer >= 3)
            {
                autoclickerTimer = 0f;
                viruses += virusesPerClick * autoclickerCount;
            }
        }
        // clicks starts at 1, so this achievement is met on the first Update.
        if (!Achievement1 && clicks ==  1)
        {
            Achievement1 = true;
            achievementImage.enabled = true;
        }
        if (!Achievement2 && autoclickerCount ==  1)
        {
            Achievement2 = true;
            achievementImage2.enabled = true;
        }
        // An exact match is enough because clicks rises by one per Virus call. Starting from 1, it
        // is reached after 499 clicks.
        if (!Achievement3 && clicks ==  500)
        {
            Achievement3 = true;
            achievementImage3.enabled = true;
        }
        // won rises with each reborn, so the first reborn unlocks this.
        if (!Achievement4 && won ==  1)
        {
            Achievement4 = true;
            achievementImage4.enabled = true;
        }
    }

            public void Virus(){
        viruses += virusesPerClick;
        clicks += 1;
    }

    public void BuyAutoclickerUpgrade(){
        if (viruses >= autoclickerUpgradeCost)
        {
            viruses -= (int)autoclickerUpgradeCost;
            autoclickerCount++;
            // The cost grows 30% and is floored: 15 → 19 → 24.
            autoclickerUpgradeCost = Mathf.FloorToInt(autoclickerUpgradeCost * 1.3f);
        }
    }
        public void BuyFacilityUpgrade()
    {
        if (viruses >= facilityUpgradeCost)
        {
            viruses -= (int)facilityUpgradeCost;
            facilityUpgradeCount++;
            facilityUpgradeCost = Mathf.FloorToInt(facilityUpgradeCost *1.3f);
            // Every purchase adds another loop, so n facility purchases pay 2n viruses per second.
            StartCoroutine(FacilityViruses());
        }
    }

    
    private IEnumerator FacilityViruses()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            viruses += 2;
        }
    }
        public void BuySeparatorUpgrade()
    {
        if (viruses >= separatorUpgradeCost)
        {
            viruses -= (int)separatorUpgradeCost;
            separatorUpgradeCount++;
            separatorUpgradeCost = Mathf.FloorToInt(separatorUpgradeCost * 1.25f);
            // Each separator loop pays 16 per second. The cost grows 25%: 1000 → 1250 → 1562.
            StartCoroutine(SeparatorViruses());

        }
    }
    
private IEnumerator SeparatorViruses()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            viruses +=16;
        }
    }
        public void BuyVirusMutationUpgrade()
    {
        if (viruses >= virusMutationUpgradeCost)
        {
            viruses -= (int)virusMutationUpgradeCost;
            virusMutationUpgradeCount++;
            virusMutationUpgradeCost = Mathf.FloorToInt(virusMutationUpgradeCost * 1.25f);
            // Each mutation loop pays 50 per second. The cost goes 5000 → 6250.
            StartCoroutine(virusMutation());
        }
    }

    
    private IEnumerator virusMutation()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            viruses +=50;
        }
    }

     public void BuyAnimalExperimentsUpgrade()
    {
        if (viruses >= animalExperimentUpgradeCost)
        {
            viruses -= (int)animalExperimentUpgradeCost;
            animalExperimentsUpgradeCount++;
            animalExperimentUpgradeCost = Mathf.FloorToInt(animalExperimentUpgradeCost * 1.25f);
            // Each loop pays 100 per second. The cost goes 13000 → 16250.
            StartCoroutine(animalExperiment());
        }
    }
    
    private IEnumerator animalExperiment()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            viruses +=100;
        }
    }
    
public void BuyrebornUpgrade()
{
    if (viruses >= rebornCost)
    {
        // Stopping every producer loop on this behaviour must come before the counts are zeroed,
        // or the old loops would keep paying. virusesPerClick, clicks and clickUpgradeCost carry
        // over.
        StopAllCoroutines();
        viruses = 0;
        autoclickerCount = 0;
        autoclickerUpgradeCost = 15;
        facilityUpgradeCount = 0;
        facilityUpgradeCost = 100;
        separatorUpgradeCount = 0;
        separatorUpgradeCost = 1000;
        virusMutationUpgradeCount = 0;
        virusMutationUpgradeCost = 5000;
        animalExperimentsUpgradeCount = 0;
        animalExperimentUpgradeCost = 13000;

        // The reborn cost triples: 1000 → 3000 → 9000.
        rebornCost = Mathf.FloorToInt(rebornCost * 3);
        ultraVirus++;
        won++;
    }
}

    public void BuyClickUpgrade()
    {
        
        // This upgrade is paid in ultraVirus, not in viruses.
        if (ultraVirus >= clickUpgradeCost)
        {
            ultraVirus -= clickUpgradeCost;
            // With clickUpgradeAmount 1, each purchase doubles the gain per click (1 → 2 → 4)
            // while its cost doubles (1 → 2 → 4).
            virusesPerClick*=(1+clickUpgradeAmount);
            clickUpgradeCost *= 2;
            hidderImage.enabled = false;
           
    
        }
    }
}
