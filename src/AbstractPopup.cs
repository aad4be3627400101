/*
 * Show activates the object and keeps a callback that fires when the subclass calls onShown. Hide
 * only keeps its callback and leaves the object active until onHidden deactivates it and then
 * fires that callback.
 */
using System;
using UnityEngine;

// Registers with the popup service and hides on Awake; subclasses call onShown and onHidden.
public abstract class AbstractPopup : MonoBehaviour {

    /// <summary>
    /// Each Show or Hide call overwrites the stored callback, so only the latest one runs.
    /// </summary>
    Action _onShowComplete;
    Action _onHideComplete;

    protected static PopupService popupService { get { return AppServices.popupService; } }

    public abstract string id { get; }

    public virtual void Awake() {
        popupService.Register(this);
        gameObject.SetActive(false);
    }

    public virtual void Show(Action onShowComplete) {
        _onShowComplete = onShowComplete;
        gameObject.SetActive(true);
    }

    public virtual void Hide(Action onHideComplete) {
        _onHideComplete = onHideComplete;
    }

    protected virtual void onShown() {
        if (_onShowComplete != null) {
            _onShowComplete();
        }
    }

    protected virtual void onHidden() {
        gameObject.SetActive(false);
        if (_onHideComplete != null) {
            _onHideComplete();
        }
    }
}
