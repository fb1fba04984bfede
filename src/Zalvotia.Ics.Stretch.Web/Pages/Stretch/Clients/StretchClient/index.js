$(function () {
    var table = $('#StretchClientTable');
    var createModal = new abp.ModalManager('/Stretch/Clients/StretchClient/CreateModal');
    var editModal = new abp.ModalManager('/Stretch/Clients/StretchClient/EditModal');

    function reload() {
        $.getJSON('/api/stretch/clients', { maxResultCount: 1000 }, function (result) {
            var tbody = table.find('tbody').empty();
            result.items.forEach(function (item) {
                var tr = $('<tr>').appendTo(tbody);
                [item.name, item.deviceNo, item.project, item.contractingUnit, table.data(item.isTemporaryDataMode ? 'yes' : 'no')].forEach(function (value) {
                    $('<td>').text(value || '').appendTo(tr);
                });
                $('<button type="button" class="btn btn-sm btn-outline-primary">').text(table.data('edit'))
                    .click(function () { editModal.open({ id: item.id }); })
                    .appendTo($('<td>').appendTo(tr));
            });
        });
    }

    createModal.onResult(reload);
    editModal.onResult(reload);
    $('#NewStretchClientButton').click(function () { createModal.open(); });
    reload();
});
