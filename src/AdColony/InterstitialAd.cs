/*
 * Holds an ad's zone, expiry flag and id read from a Hashtable; when the instance is finalized and
 * its id is non-empty, it queues destruction of that ad.
 */
using System;
using System.Collections;

namespace AdColony {
  public class InterstitialAd {
    public string ZoneId;
    public bool Expired;
    public string Id;

    public InterstitialAd (Hashtable values) {
      if (values != null) {
        if (values.ContainsKey ("zone_id")) {
          this.ZoneId = values ["zone_id"] as string;
        }
        if (values.ContainsKey ("expired")) {
          // Convert.ToBoolean takes a bool or a string such as "true"; a null value gives false.
          this.Expired = Convert.ToBoolean (values ["expired"]);
        }
        if (values.ContainsKey ("id")) {
          this.Id = values ["id"] as string;
        }
      }
    }

    ~InterstitialAd(){
      if(IsValid()) {
        Ads.SharedGameObject.EnqueueAction (() => {
          Ads.DestroyAd (this.Id);
        });
      }
    }

    private bool IsValid() {
      return !String.IsNullOrEmpty(this.Id);
    }
  }
}
