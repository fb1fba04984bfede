$(function () {
    var table = $('#DetailTable');
    var createModal = new abp.ModalManager('/Stretch/Records/StretchTemporaryDetail/CreateModal');
    var editModal = new abp.ModalManager('/Stretch/Records/StretchTemporaryDetail/EditModal');
    createModal.onResult(function () { load(); });
    editModal.onResult(function () { load(); });

    function time(value) {
        return value ? value.replace('T', ' ').substring(0, 16) : '';
    }

    function yesNo(value) {
        return table.data(value ? 'yes' : 'no');
    }

    function load() {
        var query = $.param({
            recordTime: $('#StretchTemporaryDetailFilter_RecordTime').val(),
            deviceNo: $('#StretchTemporaryDetailFilter_DeviceNo').val(),
            bridgeNo: $('#StretchTemporaryDetailFilter_BridgeNo').val(),
            maxResultCount: 1000
        });
        fetch('/api/stretch/temporary-details?' + query).then(function (r) { return r.json(); }).then(function (result) {
            var tbody = table.find('tbody').empty();
            result.items.forEach(function (detail) {
                $('<tr>').append(
                    $('<td>').text(detail.deviceNo || ''),
                    $('<td>').text(detail.bridgeNo),
                    $('<td>').text(detail.holeLocation || ''),
                    $('<td>').text(time(detail.recordTime)),
                    $('<td>').text(detail.elongationMargin),
                    $('<td>').text(yesNo(detail.isQualified)),
                    $('<td>').text(yesNo(detail.isSubmited)),
                    $('<td>').text(time(detail.submitedTime)),
                    $('<td>').append($('<button type="button" class="btn btn-sm btn-outline-primary">').text(table.data('edit'))
                        .click(function () { editModal.open({ id: detail.id }); }))
                ).appendTo(tbody);
            });
        });
    }

    $('#NewButton').click(function () { createModal.open(); });
    $('#FilterForm').submit(function (e) {
        e.preventDefault();
        load();
    });
    load();
});
