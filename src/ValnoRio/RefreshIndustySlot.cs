/*
 * Shows one industry entry: its production rate, icon, unlock requirement and a button that sends
 * an upgrade request. SetDAta must run before Refresh, because Refresh reads the stored
 * IndustyData. When the server confirms the upgrade, the button's callback hands the ID and the
 * guide system back to the owning Industy through UpHouse.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace ValnoRio
{
    public class RefreshIndustySlot : MonoBehaviour
    {
        public TextMeshProUGUI level,slideTxt,slideTxtRate;
        private GuideSystem gs;
        // 产业ID
        public int ID;
        public Slider slide;
        public Image imag;
        public Button btn;
        Industy idu;
        IndustyData slotData;
        void Start()
        {
            gs = Single<UIMGR>.Instance.GetSystem(PanelSystem.guideSystem);
            btn.onClick.AddListener(()=> {
                Debug.Log("产业升级成功:" + ID.ToString());
                Single<GuideNetCenter>.Instance.PostIndusty(ID,(msg)=> { 
                    Debug.Log("产业升级成功:"+ID.ToString());
                    idu.UpHouse(ID,gs);
                });
            });
        }
        /// <summary>
        /// 创建数据
        /// </summary>
        /// <param name="id">管理ID</param>
        /// <param name="ind">创建类</param>
        public void SetDAta(int id, Industy ind,IndustyData induData)
        {
            // ID comes from induData.industry_id; the id argument is not used.
            ID = induData.industry_id;
            idu = ind;
            slotData = induData;
        }
        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh()

        {
            // Refresh can run before Start, for example straight after the slot is instantiated.
            // In that case gs is fetched here.
            if (gs==null)
            {
                gs = Single<UIMGR>.Instance.GetSystem(PanelSystem.guideSystem);
            }
           
           // Status 1 only hides the "off" child. Any other non-zero status also shows the "hou"
           // child. Status 0 leaves both children as they already are.
           if (slotData.recieve_status==1)
           {
                btn.transform.Find("off").gameObject.SetActive(false);
           }
           else if (slotData.recieve_status != 0)
           {
                GameObject gef = btn.transform.Find("off").gameObject;
                GameObject houd = btn.transform.Find("hou").gameObject;
                gef.SetActive(false);
                houd.SetActive(true);
           }
            imag.sprite = Single<UIMGR>.Instance.GetSpritesIndusty(ID);
            int all = slotData.production;
            IndustyJson industyJson = ReadJson.Instance.ReadIndusty(slotData.industry_id);
            level.text = string.Format("+{0}/秒",Single<EnergySystem>.Instance. Numdispose(all));
            slideTxt.text = string.Format("官职达到lv.{0}{1}",industyJson.officer_id,"");
            slideTxtRate.text = (0).ToString() + "/" + industyJson.officer_id.ToString();
            // The numerator is fixed at 0, so the bar and the "0/n" text stay at zero for any
            // non-zero officer_id.
            float gd = 0f / industyJson.officer_id;
            slide.value = gd;
            
        }
    }
}
