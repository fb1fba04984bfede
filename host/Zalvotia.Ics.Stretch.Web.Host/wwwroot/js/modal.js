// Opens a modal page (Layout = null, a <form method="post"> holding .modal-header, .modal-body, .modal-footer) by
// URL, validates and posts its form with its files and the clicked submit button, and on success closes and calls
// the onResult callbacks.
var abp = window.abp || {};

abp.ModalManager = function (url) {
    var callbacks = [];
    var $modal;

    function close() {
        if ($modal) {
            bootstrap.Modal.getOrCreateInstance($modal[0]).hide();
        }
    }

    function open(args) {
        var target = url + (args ? '?' + $.param(args) : '');
        $.get(target, function (html) {
            $modal = $('<div class="modal fade" tabindex="-1"><div class="modal-dialog modal-lg modal-dialog-scrollable"><div class="modal-content"></div></div></div>')
                .appendTo('body');
            $modal.find('.modal-content').html(html);
            $modal.on('hidden.bs.modal', function () { $modal.remove(); });
            var $forms = $modal.find('form');
            $.validator.unobtrusive.parse($forms);
            $forms.on('submit', function (e) {
                e.preventDefault();
                var $form = $(this);
                if (!$form.valid()) {
                    return;
                }
                var data = new FormData(this);
                var submitter = e.originalEvent && e.originalEvent.submitter;
                if (submitter && submitter.name) {
                    data.set(submitter.name, submitter.value);
                }
                fetch($form.attr('action') || target, { method: 'POST', body: data }).then(function (response) {
                    return response.text().then(function (text) {
                        if (!response.ok) {
                            $modal.find('.modal-error').remove();
                            $modal.find('.modal-body').prepend($('<div class="alert alert-danger modal-error"></div>').text(text || response.statusText));
                            return;
                        }
                        close();
                        callbacks.forEach(function (callback) { callback(text); });
                    });
                });
            });
            bootstrap.Modal.getOrCreateInstance($modal[0]).show();
        });
    }

    return {
        open: open,
        close: close,
        onResult: function (callback) { callbacks.push(callback); }
    };
};

// A link marked data-modal opens its href in a modal.
$(document).on('click', 'a[data-modal]', function (e) {
    e.preventDefault();
    new abp.ModalManager(this.getAttribute('href')).open();
});
