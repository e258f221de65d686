using System.Collections.Generic;
using System.Linq;
using Evmera.AdUnit;
using Evmera.Bootstrap;
using Evmera.Communication.Models;
using Evmera.LazyLoad;
using Evmera.Networking;
using Evmera.Utility;
using UnityEngine;
using Logger = Evmera.Utility.Logger;

namespace Evmera.Ads
{
    /// <summary>
    /// The SDK's ad service on the host object: while the session is alive it asks the ad server
    /// for ads for the activated units not yet asked for whose configuration still matches what
    /// they took (a unit far from the camera waits when lazy loading is allowed) and hands each
    /// ad to the presenter.
    /// </summary>
    internal class AdController : MonoBehaviour
    {
        private readonly HashSet<int> requested = new HashSet<int>();

        private readonly Logger logger = new Logger(typeof(AdController).Name);

        private CameraPositionHolder cameraPositions;

        private void Start()
        {
            cameraPositions = new CameraPositionHolder();
            cameraPositions.Start();
        }

        private void OnDestroy()
        {
            if (cameraPositions != null)
            {
                cameraPositions.Stop();
            }
        }

        private void Update()
        {
            if (!LifetimeBeacon.IsActive || SdkBootstrap.IsPaused())
            {
                return;
            }
            BaseUnit[] due = FindObjectsOfType<BaseUnit>().Where(unit => unit.IsActivated && !requested.Contains(unit.Id) && unit.Configuration.ValidateAgainst(unit.Settings) && IsDue(unit)).ToArray();
            if (due.Length > 0)
            {
                RequestAds(due);
            }
        }

        /// <summary>
        /// With lazy loading a world unit is due once it is within the camera's view plus the
        /// distance the camera covered over its recent positions.
        /// </summary>
        private bool IsDue(BaseUnit unit)
        {
            Camera camera = Camera.main;
            if (!EvmeraSettings.IsLazyLoadAllowed || unit.Configuration.Behavior.LazyLoadDisabled || unit.UnitType == UnitType.InMenu || camera == null || cameraPositions == null)
            {
                return true;
            }
            Vector3 cameraPosition = camera.transform.position;
            float reach = cameraPositions.GetMaxDistance(cameraPosition) + camera.orthographicSize * Mathf.Max(1f, camera.aspect);
            Vector3 position = unit.transform.position;
            return CameraPositionHolder.IsObjectInTriggerArea(new Vector3(position.x, position.y, cameraPosition.z), reach);
        }

        /// <summary>
        /// One request for the units; each ad of the answer goes to its unit.
        /// </summary>
        private void RequestAds(BaseUnit[] units)
        {
            foreach (BaseUnit unit in units)
            {
                requested.Add(unit.Id);
            }
            new Transmitter().Post<AdResponseModel>(new AdRequestModel(units.Select(unit => new UnitData(unit)).ToArray()), Transmitter.DefaultTimeout, response =>
            {
                foreach (AdModel ad in response.data.ads ?? new AdModel[0])
                {
                    BaseUnit unit = units.FirstOrDefault(candidate => candidate != null && candidate.Id == ad.adUnitId);
                    if (unit == null || ad.stages == null || ad.IsEmpty() || SdkBootstrap.GetAdPresenter() == null)
                    {
                        continue;
                    }
                    SdkBootstrap.GetAdPresenter().Show(unit, ad.ToAdCreative());
                }
            }, (code, detail) => logger.Error(detail));
        }
    }
}
