/*
 * Keeps a projector shadow under the active aircraft. On Awake, quality level 0 enables the
 * attached projector; any other level spawns an HD blob shadow prefab that tracks the aircraft at
 * BlobShadowHDSize. Start picks the target and shows the low projector only when realtime shadows
 * are off. Update then follows the aircraft each frame.
 */
using UnityEngine;

public class ShadowFollow : MonoBehaviour
{
    public Projector LowShadowProjector;

    public Vector3 Offset = Vector3.zero;
    public float BlobShadowHDSize = 10.0f;

    private Projector projector;
    private Transform shadowTarget;

        void Awake()
        {
            projector = transform.gameObject.GetComponent<Projector>();

            switch (QualitySet.BlobShadowLevel)
            {
                case 0:
                    {
                        projector.enabled = true;
                        break;
                    }
                default:
                    {
                        GameObject blobHD = (GameObject)GameObject.Instantiate(Resources.Load("Aircrafts/Shared/BlobShadowHD"));
                        blobHD.GetComponent<CharacterShadow>().target = Level.ActiveLevel.ActiveAircraft.gameObject;
                        blobHD.GetComponent<CharacterShadow>().Size = BlobShadowHDSize;
                        break;
                    }
            }
        }

        void Start()
        {
            // The target is read in Start, after the level's Awake calls, and Update needs it from
            // the first frame.
            shadowTarget = Level.ActiveLevel.ActiveAircraft.transform;

            SetLowShadow(!QualitySet.RealtimeShadows);
        }

        public void SetLowShadow(bool LowShadowEnabled)
        {
            LowShadowProjector.enabled = LowShadowEnabled;
        }


        void Update()
        {
            // The offset is applied along this projector's own axes, which are taken before the
            // new rotation is set.
            transform.position = new Vector3(shadowTarget.position.x, shadowTarget.position.y, shadowTarget.position.z) +transform.forward*Offset.z +transform.up * Offset.y + transform.right * Offset.x;
            // A pitch of 90 points the projector straight down, and it follows only the aircraft's
            // yaw.
            transform.eulerAngles = new Vector3(90, shadowTarget.eulerAngles.y, 0);
            // Banking narrows the shadow. A roll of 0 gives 1, 60 degrees gives 0.5, and 90
            // degrees gives 0.
            projector.aspectRatio = Mathf.Abs(Mathf.Cos(shadowTarget.eulerAngles.z * Mathf.Deg2Rad));
        }
    }
