$(function () {
    var table = $('#RecordTable');
    var url = '/Stretch/Records/StretchRecord/';
    var createModal = new abp.ModalManager(url + 'CreateModal');
    var importModal = new abp.ModalManager(url + 'Import/ImportModal');
    var rowModals = { detail: new abp.ModalManager(url + 'DetailModal'), edit: new abp.ModalManager(url + 'EditModal'), close: new abp.ModalManager(url + 'CloseModal') };

    function reload() {
        var end = $('#EndTime').val();
        $.getJSON('/api/stretch/records', {
            startTime: $('#StartTime').val(),
            endTime: end && end + 'T23:59:59',
            clientId: $('#ClientId').val(),
            bridgeNo: $('#BridgeNo').val(),
            isQualified: $('#IsQualified').val(),
            isClosed: $('#IsClosed').val(),
            maxResultCount: 1000
        }, function (result) {
            var tbody = table.find('tbody').empty();
            result.items.forEach(function (item) {
                var tr = $('<tr>').appendTo(tbody);
                [item.deviceNo, item.bridgeNo, item.recordTime.replace('T', ' ').substring(0, 19),
                    table.data(item.isQualified ? 'qualified' : 'unqualified'), table.data(item.isClosed ? 'closed' : 'open'), item.closerName
                ].forEach(function (value) {
                    $('<td>').text(value || '').appendTo(tr);
                });
                var td = $('<td>').appendTo(tr);
                $.each(rowModals, function (name, modal) {
                    if (name == 'close' && item.isQualified) return;
                    $('<button type="button" class="btn btn-sm btn-outline-primary me-1">').text(table.data(name))
                        .click(function () { modal.open({ id: item.id }); })
                        .appendTo(td);
                });
            });
        });
    }

    [createModal, importModal, rowModals.detail, rowModals.edit, rowModals.close].forEach(function (modal) { modal.onResult(reload); });
    $('#NewRecordButton').click(function () { createModal.open(); });
    $('#ImportRecordButton').click(function () { importModal.open(); });
    $('#RecordFilterForm').submit(function (e) { e.preventDefault(); reload(); });
    reload();
});
