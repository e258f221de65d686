using System;
using Evmera.Core;
using UnityEngine;

namespace Evmera.Core2
{
    internal interface IAdEvents
    {
        void AddInitialized(Action handler);

        void RemoveInitialized(Action handler);

        void AddLoaded(Action handler);

        void RemoveLoaded(Action handler);

        void AddClosed(Action handler);

        void RemoveClosed(Action handler);

        void AddClicked(Action handler);

        void RemoveClicked(Action handler);

        void AddShown(Action value);

        void RemoveShown(Action value);

        void AddFailed(Action handler);

        void RemoveFailed(Action handler);

        void AddRewarded(Action handler);

        void RemoveRewarded(Action handler);

        void AddMessageReceived(Action<string> handler);

        void RemoveMessageReceived(Action<string> handler);

        void Update();

        void Reset();

        void OpenUrl(string url);

        void Show();

        void Touch(Vector2 point);

        void Hide();

        void Close();

        void Reload();

        Texture Thumbnail();
    }
}
