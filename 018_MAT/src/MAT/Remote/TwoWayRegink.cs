/*
 * Lets a remoted object notify its counterpart of a registration and keeps that object alive
 * through .NET Remoting leases. TwoWayRegistServerMessage raises its event with a guid and
 * registers a MySponsor on its lease. The sponsor renews the lease one minute at a time until
 * EndLease or Dispose turns renewal off, after which the lease can lapse.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Remoting.Services;
using System.Security.Permissions;

namespace MAT.Remote
{
	/// <summary>
	/// MySponsor の概要の説明です。
	/// </summary>
	class MySponsor : System.MarshalByRefObject, ISponsor
	{
		private bool _CanRenewal;

		public MySponsor()
		{
			_CanRenewal = true;
		}

		/// <summary>
		/// リモート処理実行時間延長の可否をセットする
		/// </summary>
		public bool CanRenewal
		{
			get{return _CanRenewal;}
			set{_CanRenewal = value;}
		}
	
		public System.TimeSpan Renewal(System.Runtime.Remoting.Lifetime.ILease lease)
		{
			if(_CanRenewal)
			{
				// Each renewal request extends the lease by one minute while renewal is allowed;
				// returning zero declines, so the lease can expire.
				return new TimeSpan(0, 1, 0);
			}
			else return TimeSpan.Zero;
		}
	}

	/// <summary>
	/// 相方にゲートに登録した事を知らせる
	/// </summary>
	public class TwoWayRegistServerMessage:System.MarshalByRefObject,IDisposable
	{
        public event OnRegistServerDelegate _eventOnRegistServerMessage;

		public void OnRegistServerMessage(string guid)
		{
            try
            {
                // The catch takes every exception from the handlers, so callers see no failure
                // from this method.
                if (_eventOnRegistServerMessage != null)
                {
                    _eventOnRegistServerMessage(guid);
                }
            }
            catch (Exception)
            {
                //相手が居ない事が有るのでエラーは握りつぶす
            }
		}

        private MySponsor _Sponsor;

        public override object InitializeLifetimeService()
        {
            ILease lease = (ILease)base.InitializeLifetimeService();
            // The sponsor is created and registered only while the lease is in its initial state.
            if (lease.CurrentState == LeaseState.Initial)
            {
                this._Sponsor = new MySponsor();
                lease.Register(this._Sponsor);
            }
            return lease;
        }

        #region IDisposable メンバ

        public void Dispose()
        {
            this.EndLease();
        }

        /// <summary>
        /// 破棄。リースの延長を止める
        /// </summary>
        public void EndLease()
        {
            // Renewal stops at the next request; with no sponsor yet, nothing happens.
            if (_Sponsor != null) {
                _Sponsor.CanRenewal = false;
            }
        }
        #endregion


    }
}
